/*
 * Holds how a button looks: text, colors, font, image and transparency options, and a linked
 * ButtonResource. Colors are stored as ARGB integers and the font as a "Name,Size,Style" string,
 * so XmlSerializer writes plain values. The Color and Font properties convert to and from these
 * stored values on each access.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

using DaldeTix.Gallery;

namespace DaldeTix.Data
{
	public class ViewFormat
	{
		private string	mButtonText = "";
		private string	mImagePath = "";
		private ButtonResource mButtonLink = new ButtonResource();
		private bool	mIsTransparent = false;
		private bool	mUseMask = false;
		private bool	mIsShowImage = true;


		/// <summary>
		/// These ints are what gets serialized. The BackColor and ForeColor properties are
		/// XmlIgnore'd and read and write through them.
		/// </summary>
		public int BackColorValue = Color.White.ToArgb();
		public int ForeColorValue = Color.Black.ToArgb();

		// font format: Name,Size,Style
		public string FontString = "Arial,12,1";

		public ViewFormat() { }

		public ViewFormat(string name)
		{
			mButtonText = name;
		}

		public ViewFormat(string name, Color foreColor, Color backColor)
		{
			mButtonText = name;
			ForeColor = foreColor;
			BackColor = backColor;
		}

		public string GetDescription()
		{
			string s = string.Format("View Style:{0}", System.Environment.NewLine);

			s += string.Format("----------------{0}", System.Environment.NewLine);
			s += "ButtonText: " + ButtonText + System.Environment.NewLine;
			// Each read of Font goes through HelpFunction.GetFontFromString, so the returned Font
			// is disposed once its text has been taken.
			Font font = Font;
			s += "Font: " + font.ToString() + System.Environment.NewLine;
			font.Dispose();
			s += "BackColor: " + BackColor.ToString() + System.Environment.NewLine;
			s += "ForeColor: " + ForeColor.ToString() + System.Environment.NewLine;
			s += "ImageName: " + ImagePath + System.Environment.NewLine;
			s += "IsTransparent: " + IsTransparent.ToString() + System.Environment.NewLine;
			return s;
		}

		/// <summary>
		/// ButtonLink is cloned rather than shared, so editing the copy's link leaves this one
		/// unchanged.
		/// </summary>
		public ViewFormat Clone()
		{	
			ViewFormat vf = new ViewFormat();
			vf.BackColor = BackColor;			
			vf.ForeColor = ForeColor;
			vf.BackColor = BackColor;
			vf.FontString = FontString;
			vf.ImagePath = ImagePath;
			vf.IsTransparent = IsTransparent;
			vf.ButtonText = ButtonText;
			vf.UseMask = UseMask;
			vf.IsShowImage = IsShowImage;

			vf.mButtonLink = (ButtonResource)mButtonLink.Clone();
			return vf;
		}

		/// <summary>
		/// Copies from src into dest without reading this instance. It copies the same appearance
		/// fields as Clone but leaves dest's ButtonLink as it was.
		/// </summary>
		public void Copy(ViewFormat dest, ViewFormat src)
		{
			dest.BackColor = src.BackColor;			
			dest.ForeColor = src.ForeColor;
			dest.BackColor = src.BackColor;
			dest.FontString = src.FontString;
			dest.ImagePath = src.ImagePath;
			dest.IsTransparent = src.IsTransparent;
			dest.ButtonText = src.ButtonText;
			dest.UseMask = src.UseMask;
			dest.IsShowImage = src.IsShowImage;
		}

		[XmlIgnore]
		public Color BackColor
		{
			// Color.FromArgb rebuilds the color from the stored int, so a named color comes back
			// as its plain ARGB value.
			get
			{
				return Color.FromArgb(BackColorValue);
			}
			set
			{
				BackColorValue = value.ToArgb();
			}
		}

		[XmlIgnore]
		public Color ForeColor
		{
			get
			{
				return Color.FromArgb(ForeColorValue);
			}
			set
			{
				ForeColorValue = value.ToArgb();
			}
		}

		[XmlIgnore]
		public Font Font
		{
			// Each read parses FontString again, so changes made to FontString take effect on the
			// next read.
			get
			{
				return HelpFunction.GetFontFromString(FontString);
			}
			set
			{
				// Stores Name,Size,Style with Style as its integer flag value; a 12pt bold Arial
				// gives "Arial,12,1". Size is written in the invariant culture, as it is read back.
				FontString = value.Name + "," + value.Size.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + ((int)value.Style).ToString();
			}
		}

		public string ButtonText { get{ return mButtonText; } set{ mButtonText = value; } }
		public string ImagePath { get{ return mImagePath; } set{ mImagePath = value; } }
		public bool IsTransparent { get{ return mIsTransparent; } set{ mIsTransparent = value; } }
		public bool UseMask { get{ return mUseMask; } set{ mUseMask = value; } }
		public bool IsShowImage { get{ return mIsShowImage; } set{ mIsShowImage = value; } }
		public ButtonResource ButtonLink { get { return mButtonLink; } set { mButtonLink = value; } }
	}
}
