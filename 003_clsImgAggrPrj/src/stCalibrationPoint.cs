using System.Drawing;




namespace clsImgAggrPrj
{
    /// <summary>
    /// キャリブレーション用の点群構造体
    /// </summary>
    public struct stCalibrationPoint
    {
        /// <summary>
        /// 有効性
        /// </summary>
        public bool bEnable;
        /// <summary>
        /// 角度
        /// </summary>
        public double dAngle;
        /// <summary>
        /// ピークの座標
        /// </summary>
        public PointF pfPos;
        /// <summary>
        /// ビーム中心点からの距離
        /// </summary>
        public double dDistance;
        /// <summary>
        /// 散乱角
        /// </summary>
        public double dTwoTheta;
        /// <summary>
        /// The intensity at pfPos.
        /// </summary>
        public double dValue;
    }
}
