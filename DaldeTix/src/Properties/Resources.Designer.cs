namespace DaldeTix.Properties
{
  using System;

  /// <summary>
  /// Strongly typed access to the images of Resources.resx.
  /// </summary>
  internal class Resources
  {
    private static global::System.Resources.ResourceManager resourceMan;

    internal Resources()
    {
    }

    internal static global::System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if (object.ReferenceEquals(resourceMan, null))
        {
          resourceMan = new global::System.Resources.ResourceManager("DaldeTix.Properties.Resources", typeof(Resources).Assembly);
        }
        return resourceMan;
      }
    }

    internal static global::System.Drawing.Bitmap resize_hover_H
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("resize_hover_H"))); }
    }

    internal static global::System.Drawing.Bitmap resize_hover_V
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("resize_hover_V"))); }
    }

    internal static global::System.Drawing.Bitmap resize_press_H
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("resize_press_H"))); }
    }

    internal static global::System.Drawing.Bitmap resize_press_V
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("resize_press_V"))); }
    }
  }
}
