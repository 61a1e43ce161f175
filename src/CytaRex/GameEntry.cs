/*
 * Holds one game record from the server's JSON list. The form's JavaScriptSerializer fills these
 * properties by matching JSON keys to their names, and the form builds each game's row of controls
 * from them.
 */
using System;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace CytaRex
{
    class GameEntry
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Platform { get; set; }
        public string Genre { get; set; }
        public string Description { get; set; }
        public string Icon { get; set; }
        public string GamePage { get; set; }
        public string ItchioPage { get; set; }
        public float Version { get; set; }
        public string ReleaseDate { get; set; }

    }
}
