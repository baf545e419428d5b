/*
 * Colors, text, font and image for drawing the button in one relay state; colors are ARGB
 * integers.
 */
namespace DaldeTix
{
  public class ViewFormat
  {
    public int backColor = 0;
    public int foreColor = 0;
    public string buttonText = "";
    public string fontString = "Arial,9,0";
    public string imageName = "";
    public int maskColor = 0;

    public bool isShowBackcolor = true;
    public bool isShowImage = true;
    public bool useMask = false;
  }
}
