using System;

namespace PointPickViewer
{
    /// <summary>
    /// PointPick グラフの表示切替 (ビット値)
    /// The code names the same two bits in several ways, so the aliases share values.
    /// </summary>
    [Flags]
    public enum emGraphSwitch
    {
        None = 0,
        PointPick = 1,
        QI = PointPick,
        CONSTRAINED_FOCAL_POINT = PointPick,
        Transmittance = 2,
        T = Transmittance,
        TRANSMITTANCE = Transmittance,
        Both = PointPick | Transmittance
    }
}
