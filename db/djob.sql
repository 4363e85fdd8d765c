CREATE TABLE djob (
  djob_nr INT NOT NULL,
  PRIMARY KEY (djob_nr)
);
