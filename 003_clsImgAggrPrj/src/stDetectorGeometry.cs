/*
 * Holds the tilt geometry clsSlopeCoordinate uses: tilt angles, center and pixel distance, a
 * rotation matrix built from the angles, and that matrix's inverse.
 */
namespace clsImgAggrPrj
{
    //========================================================
    /// <summary>
    /// スロープの倒れを補正するために必要な情報
    /// </summary>
    public struct stDetectorGeometry
    {
        /// <summary>
        /// 利用するか
        /// </summary>
        public bool bUsed;
        public int iNx;
        public int iNy;
        public double dSizeX;
        public double dSizeY;
        /// <summary>
        /// Tilt angles in radians: [0] vertical, [1] horizontal, [2] always 0.
        /// </summary>
        public double[] dR;
        /// <summary>
        /// Center X and Y in pixels, then distance in pixel units.
        /// </summary>
        public double[] dP;
        /// <summary>
        /// Rotation matrix, with the row first and then the column.
        /// </summary>
        public double dRho00;
        public double dRho01;
        public double dRho02;
        public double dRho10;
        public double dRho11;
        public double dRho12;
        public double dRho20;
        public double dRho21;
        public double dRho22;
        /// <summary>
        /// True only when dRho's determinant is nonzero.
        /// </summary>
        public bool bInverse;
        public double dInvDatA;
        public double dInv00;
        public double dInv01;
        public double dInv02;
        public double dInv10;
        public double dInv11;
        public double dInv12;
        public double dInv20;
        public double dInv21;
        public double dInv22;
    }
}
