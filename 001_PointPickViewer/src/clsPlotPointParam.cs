/*
 * Pairs one clsData row with a transmittance value, alongside the flag, Id and modes inherited
 * from clsPlotBase.
 */
namespace PointPickViewer
{
    public class clsPlotPointParam : clsPlotBase
    {
        public clsPlotPointParam()
        {
        }

        public clsData Data
        {
            get;
            set;
        }

        public double Transmittance
        {
            get;
            set;
        }
    }
}
