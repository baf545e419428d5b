/*
 * Describes a camera widget: its model, a Url, a click scale and whether it sizes itself. It
 * starts with a fresh Guid and a 200x200 widget size. Clone gives a field-by-field copy that keeps
 * the source's ID.
 */
using System;

namespace DaldeTix.Data
{
	public class CameraInfo : BaseInfo
	{
		public string Model = String.Empty;
		public string Url = String.Empty;
		public int ClickScale = 100;	// 100%
		public CameraInfo()
		{
			this.ID = Guid.NewGuid();
			this.Name = "Camera";
			this.Mode = enumWidgetType.Camera;
            this.Config.WidgetSize = new System.Drawing.Size(200, 200);
		}

		/// <summary>
		/// Same defaults as the parameterless constructor, but with a caller-given name.
		/// </summary>
		public CameraInfo(string name)
		{
			this.ID = Guid.NewGuid();
			this.Name = name;
			this.Mode = enumWidgetType.Camera;
            this.Config.WidgetSize = new System.Drawing.Size(200, 200);
        }

		public bool AutoSize = false;

		/// <summary>
		/// With AutoSize on, the size line reads "AutoSize" and gives no dimensions. The Url line
		/// ends without a trailing newline.
		/// </summary>
		public override string GetDescription()
		{
			string s = string.Format("Camera Widget Description:{0}", System.Environment.NewLine);
			s += string.Format("----------------------{0}", System.Environment.NewLine);
			s += "Name: " + Name + System.Environment.NewLine;
			if (AutoSize)
			{
				s += "Size : AutoSize " + System.Environment.NewLine;
			}
			else
			{
				s += "Size : {" + WidgetSize.Width.ToString() + ", " + WidgetSize.Height.ToString() + "}" + System.Environment.NewLine;
			}
			s += "Url:" + Url;
			return s;
		}

		/// <summary>
		/// The new CameraInfo first gets its own Guid, which is then overwritten. The copy
		/// therefore has the same ID as the source. Config is cloned, so the two objects do not
		/// share it.
		/// </summary>
		public override BaseInfo Clone()
		{
			CameraInfo ci = new CameraInfo();
			
			ci.Caption  = this.Caption;			
			ci.ID = this.ID;			
			ci.Name = this.Name;			
			ci.Mode = this.Mode;			
			ci.TipText = this.TipText;
			ci.Visible = this.Visible;
			ci.Url = this.Url;
			ci.Model = this.Model;
			ci.Config = this.Config.Clone();
			ci.ClickScale = this.ClickScale;
			ci.DeviceId = this.DeviceId;
			ci.AutoSize = this.AutoSize;
			return ci;
		}
	}
}
