// Stand-in for the host's plug-in SDK (LANVARIO.Ogc.Ows): only what the plug-in calls and the host reads back.
namespace LANVARIO.Ogc.Ows
{
    /// <summary>
    /// The ISO metadata object that a single object schema provider handles.
    /// </summary>
    public class MD_Metadata
    {
    }

    /// <summary>
    /// A geographic bounding box in decimal degrees.
    /// </summary>
    public class BoundingBox
    {
        public BoundingBox(double west, double south, double east, double north)
        {
            West = west;
            South = south;
            East = east;
            North = north;
        }

        public double West { get; private set; }

        public double South { get; private set; }

        public double East { get; private set; }

        public double North { get; private set; }
    }
}
