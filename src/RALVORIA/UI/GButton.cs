using System.Drawing;
using System.Windows.Forms;

namespace RALVORIA.UI
{
	/// <summary>
	/// A button of the list's bar; MyImage is the image it shows.
	/// </summary>
	public class GButton : Button
	{
		public Image MyImage
		{
			get { return this.Image; }
			set { this.Image = value; }
		}
	}
}
