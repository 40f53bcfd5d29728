/*
 * Computes the control's overall size by adding the sizes of its visible parts onto a base size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
public partial class HexViewer : UserControl {
		
		[Browsable(false)]
		public Size LayoutSize
		{
			get
			{
				Size size = baseSize;
				// Until both panels exist, baseSize is returned unchanged.
				if (hexPanel != null && hexBox != null)
				{
					// For example, widths of 300 and 320 give 320; an ASCII panel 160 wide with a
					// splitter of 4 then makes 484.
					size.Width = Math.Max(hexPanel.Size.Width, hexBox.Size.Width);
					size.Height = hexBox.Size.Height;
					if (ShowAsciiPanel)
					{
						size.Width = size.Width + SplitterWidth + asciiBox.Size.Width;
					}
					if (ShowTopHeaders)
					{
						// The header height is taken from asciiCaret's height.
						size.Height = size.Height + asciiCaret.Size.Height;
					}
					if (ShowOffsetSidePanel)
					{
						size.Width += Math.Max(headerPictureBox.Size.Width, addressPanel.Size.Width);
					}
					if (scrollBars.Vertical.Visible)
					{
						size.Width += scrollBars.Vertical.Size.Width;
					}
				}
				return size;
			}
		}
	}
