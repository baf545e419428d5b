/*
 * Holds a latitude and longitude pair with fixed default values.
 */
namespace DaldeTix.Data
{
    public class GeoLocation
    {
        public double Latitude = 38.039;
        public double Longitude = -94.680;

    }
}
