using System;

namespace ElvoNex.Tools.Basis
{
    /// <summary>
    /// Builds a PC name of 10 characters: the editor, an underscore and the start of a new Guid,
    /// so that two bookings of one editor never work under the same name.
    /// </summary>
    public class PcNameErsteller : IPcNameErsteller
    {
        private const int _Laenge = 10;

        public string Erstelle(short editor)
        {
            return (editor + "_" + Guid.NewGuid().ToString("N")).Substring(0, _Laenge);
        }
    }
}
