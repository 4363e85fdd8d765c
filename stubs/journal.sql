-- SQL Server stand-in: the journal of the stand-in procedures. Each call of a stand-in procedure
-- writes one row with the procedure's name and the value of every parameter it was given.
CREATE TABLE journal (
  journal_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  journal_prozedur VARCHAR(100) NOT NULL,
  journal_parameter TEXT NOT NULL
);
