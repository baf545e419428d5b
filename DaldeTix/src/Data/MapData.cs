/*
 * Holds four float settings with defaults, where MinValue and MaxValue span 0 to 255, and Clone
 * returns a new instance with the same values.
 */
namespace DaldeTix.Data
{
    public class MapData
    {
        public float MajorTC = 9.0f;
        public float MinorTC = 1.0f;
        public float MaxValue = 255.0f;
        public float MinValue = 0.0f;

        public MapData Clone()
        {
            MapData md = new MapData();
            md.MajorTC = MajorTC;
            md.MinorTC = MinorTC;
            md.MaxValue = MaxValue;
            md.MinValue = MinValue;
            return md;
        }
    }
}
