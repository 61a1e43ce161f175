/*
 * Plain record filled from the news JSON; NewsPanel shows Image, Date and Post.
 */
namespace TelmeTro.Sources
{
	public class NewsEntry
	{
		#region Properties

		public int Id { get; set; }

		public string Post { get; set; }

		public string Image { get; set; }

		public string Date { get; set; }

		#endregion
	}
}
