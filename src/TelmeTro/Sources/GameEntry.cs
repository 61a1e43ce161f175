/*
 * Plain data holder for one game, with an id, descriptive text, page links, an icon string, a
 * numeric version and a textual release date.
 */
using System;

namespace TelmeTro.Sources
{
    public class GameEntry
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Platform { get; set; }
        public string Genre { get; set; }
        public string Description { get; set; }
        public string Icon { get; set; }
        public string GamePage { get; set; }
        public string ItchioPage { get; set; }
        /// <summary>
        /// Stored as a float, so a version such as 1.10 cannot be told apart from 1.1.
        /// </summary>
        public float Version { get; set; }
        public string ReleaseDate { get; set; }
    }
}
