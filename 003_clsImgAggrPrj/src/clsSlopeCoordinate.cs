/*
 * Maps between scattering angles and pixel positions on a detector image whose plane may be
 * tilted. It works from a beam center in pixels, a sample distance in millimetres, and a pixel
 * size and pitch. Pixel-to-millimetre scaling is PxDist times PxPitch, and the distance in pixel
 * units is kept in m_stDetec.dP[2] beside the center. Every public calculation first rebuilds the
 * rotation matrix in m_stDetec from tilt angles through SetDetecTilts and UpdateDetectorStruct. It
 * then turns a pixel or direction into a rotated 3D vector, takes its angle to the z axis, and
 * applies the law of sines to get ring points, centers, radii or distances. Because each call
 * overwrites that one matrix, calls on the same instance share this state.
 */
using System;
using System.Drawing;

namespace clsImgAggrPrj
{
    //==========================================================
    /// <summary>
    /// スロープから変換情報を取得するクラス
    /// </summary>
    public class clsSlopeCoordinate
    {
        #region メンバ変数

        private PointF m_pfCenter = new PointF();

        /// <summary>
        /// Stays NaN only until a constructor runs; both constructors overwrite it and m_dPxHeight,
        /// so PxDist is defined on any built instance.
        /// </summary>
        private double m_dPxWidth = double.NaN;

        private double m_dPxHeight = double.NaN;

        /// <summary>
        /// Shared working state: dR holds the tilt angles, dP the center and pixel distance, and
        /// the dRho and dInv fields the matrices derived from dR.
        /// </summary>
        private stDetectorGeometry m_stDetec = new stDetectorGeometry();

        #endregion

        #region プロパティ
        /// <summary>
        /// 画像の中心座標(ピクセル位置)
        /// </summary>
        public PointF Center
        {
            get { return m_pfCenter; }
            // A new PointF is stored here, and dP is refreshed so the geometry follows the
            // new center.
            set { m_pfCenter = new PointF( value.X, value.Y); m_stDetec.dP[0] = value.X; m_stDetec.dP[1] = value.Y; }
        }

        /// <summary>
        /// 中心座標距離[mm]
        /// </summary>
        public double Distance { get; set; }
        /// <summary>
        /// 中心座標距離[px]
        /// </summary>
        public double PixDistance { get { return Distance / (PxDist * PxPitch); } }

        /// <summary>
        /// ピクセルサイズ(幅)
        /// </summary>
        public double PxWidth { get { return m_dPxWidth; } }

        /// <summary>
        /// ピクセルサイズ(高さ)
        /// </summary>
        public double PxHeight { get { return m_dPxHeight; } }

        /// <summary>
        /// ピクセルサイズ
        /// </summary>
        public double PxDist { get { return (m_dPxWidth + m_dPxHeight) / 2.0d; } }

        /// <summary>
        /// ピクセルピッチ
        /// </summary>
        public double PxPitch { get; set; }

        /// <summary>
        /// 水平傾き角[deg]
        /// </summary>
        public double Horizontal { get; set; }
        /// <summary>
        /// 水平傾き角[rad]
        /// </summary>
        public double RadHorizontal { get { return clsSettingUtil.getRadianFromDegree(Horizontal); } }

        /// <summary>
        /// 垂直傾き角[deg]
        /// </summary>
        public double Vertical { get; set; }
        /// <summary>
        /// 垂直傾き角[rad]
        /// </summary>
        public double RadVertical { get { return clsSettingUtil.getRadianFromDegree(Vertical); } }


        #endregion

        #region コンストラクタ、デストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pfCenter"></param>
        /// <param name="dDistance"></param>
        /// <param name="dHorizontal"></param>
        /// <param name="dVertical"></param>
        public clsSlopeCoordinate(PointF pfCenter, double dDistance, double dPxWidth, double dPxHeight, double dPxPitch, 
                        double dHorizontal = double.NaN, double dVertical= double.NaN)
        {
            m_pfCenter = new PointF(pfCenter.X, pfCenter.Y);
            Distance = dDistance;
            m_dPxWidth = dPxWidth;
            m_dPxHeight = dPxHeight;
            PxPitch = dPxPitch;
            // A NaN tilt (the default) becomes 0, so a caller that omits both angles gets an
            // untilted detector and an identity rotation matrix.
            Horizontal = double.IsNaN(dHorizontal) ? 0.0d : dHorizontal;
            Vertical = double.IsNaN(dVertical) ? 0.0d : dVertical;

            // The struct's arrays start out null; they must exist before the Center setter,
            // SetDetecTilts or ConvPixel2XYZ index into them.
            m_stDetec.dR = new double[3];
            m_stDetec.dP = new double[3];

            m_stDetec.dP[0] = Center.X;
            m_stDetec.dP[1] = Center.Y;
            // Distance in pixel units, the same value PixDistance returns; e.g. Distance 100,
            // PxWidth = PxHeight = 1, PxPitch 0.1 gives 100 / (1 × 0.1) = 1000.
            m_stDetec.dP[2] = Distance / (PxDist * PxPitch);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="src"></param>
        public clsSlopeCoordinate(clsSlopeCoordinate src)
        {
            m_pfCenter = new PointF(src.Center.X,  src.Center.Y);
            Distance = src.Distance;
            m_dPxWidth = src.PxWidth;
            m_dPxHeight = src.PxHeight;
            PxPitch = src.PxPitch;
            Horizontal = src.Horizontal;
            Vertical = src.Vertical;

            // Fresh arrays give the copy its own dR and dP, so tilt calls on the copy do not
            // change the geometry of src.
            m_stDetec.dR = new double[3];
            m_stDetec.dP = new double[3];

            m_stDetec.dP[0] = Center.X;
            m_stDetec.dP[1] = Center.Y;
            m_stDetec.dP[2] = Distance / (PxDist * PxPitch);
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~clsSlopeCoordinate()
        {
            GC.Collect();
        }

        #endregion

        #region PublicMethod

        /// <summary>
        /// 半径から散乱角を取得
        /// </summary>
        /// <param name="dRadius"></param>
        /// <returns></returns>
        public double GetTwoTheta(double dRadius)
        {
            double retTwoTheta = 0.0d;
            // Result is in radians, with dRadius in the same unit as Distance; e.g. radius 100 at
            // Distance 100 gives atan(1) ≈ 0.785 (45°).
            retTwoTheta = Math.Atan(dRadius / Distance);
            return retTwoTheta;
        }

        /// <summary>
        /// 指定角度の座標を取得を呼び出し
        /// </summary>
        /// <param name="dAngle"></param>
        /// <returns></returns>
        private Point GetCoordinatePos(double dAngle, double dTheta)
        {
            int iX = 0;
            int iY = 0;

            PointF pfPos = GetPointToAngle(dTheta, dAngle);
            // Banker's rounding sends a half to the even neighbour: 2.5 becomes 2 and 3.5 becomes
            // 4.
            iX = (int)Math.Round(pfPos.X, 0, MidpointRounding.ToEven);
            iY = (int)Math.Round(pfPos.Y, 0, MidpointRounding.ToEven);

            Point pos = new Point(iX, iY);
            return pos;
        }

        /// <summary>
        /// Returns iSector points on the ring for half-angle dTheta, spaced evenly counter from 0°;
        /// iSector 0 returns an empty array, and a negative count makes the array allocation throw
        /// OverflowException.
        /// </summary>
        public Point[] GetCoordinateArr(double dRadius, double dTheta, int iSector)
        {
            Point[] retPos = new Point[iSector];
            // e.g. iSector 4 gives a step of 90°, so the points sit at 0°, 90°, 180° and 270°.
            double dAngle = 360.0d / iSector;

            for (int iPos = 0; iPos < iSector; iPos++)
            {
                retPos[iPos] = GetCoordinatePos((dAngle * iPos), dTheta);
            }
            return retPos;
        }

        #endregion

        #region 内部アルゴリズム

        /// <summary>
        /// dTheta is half the scattering angle in radians and dAngle is the azimuth in degrees; the
        /// result is a sub-pixel position measured from Center.
        /// </summary>
        public PointF GetPointToAngle(double dTheta, double dAngle)
        {
            double dDTheta = dTheta * 2.0d;
            double dRadAngle = clsSettingUtil.getRadianFromDegree(dAngle);
            double dCos = Math.Cos(dRadAngle);
            double dSin = Math.Sin(dRadAngle);
            // The direction (cos, sin) is passed as a pixel vector with no center offset; with
            // zero tilt it stays in the detector plane and gamma is π/2.
            double dGamma = GetGammaWithTilts(dCos, dSin);
            // Third angle of the triangle formed by the sample, the beam center and the ring
            // point, whose other two angles are 2θ and gamma.
            double dThita = Math.PI - dDTheta - dGamma;

            double dCenterDist = Distance / (PxDist * PxPitch);
            // Law of sines gives the in-plane pixel distance from the center; with zero tilt
            // dThita is π/2 − 2θ, so this is dCenterDist × tan 2θ, e.g. 1000 px at 2θ = π/4 gives
            // 1000 px.
            double dStraightDist = (dCenterDist * Math.Sin(dDTheta)) / Math.Sin(dThita);

            double dX = Center.X + dStraightDist * Math.Cos(dRadAngle);
            double dY = Center.Y + dStraightDist * Math.Sin(dRadAngle);

            PointF pfPos = new PointF((float)dX, (float)dY);
            return pfPos;
        }

        /// <summary>
        /// Runs the same radius calculation as GetPointToAngle but steps back from pfAft, returning
        /// the center that would put pfAft on the ring at dAngle.
        /// </summary>
        public PointF GetCenterToConvPoint(double dTheta, double dAngle, PointF pfAft)
        {
            PointF pfBef = new PointF();
            double dDTheta = dTheta * 2.0d;
            double dRadAngle = clsSettingUtil.getRadianFromDegree(dAngle);
            double dCos = Math.Cos(dRadAngle);
            double dSin = Math.Sin(dRadAngle);
            double dGamma = GetGammaWithTilts(dCos, dSin);
            double dThita = Math.PI - dDTheta - dGamma;

            double dCenterDist = Distance / (PxDist * PxPitch);
            double dStraightDist = (dCenterDist * Math.Sin(dDTheta)) / Math.Sin(dThita);

            pfBef.X = pfAft.X - (float)(dStraightDist * Math.Cos(dRadAngle));
            pfBef.Y = pfAft.Y - (float)(dStraightDist * Math.Sin(dRadAngle));

            return pfBef;
        }

        /// <summary>
        /// This uses the tilt matrix for the current Horizontal and Vertical properties, and dP
        /// follows the current Center. dAngle is not used.
        /// </summary>
        public double GetDistanceToPoint(double dAngle, PointF pfPos)
        {
            double retDist = 0.0d;

            // Measured in pixels from the current Center, which also matches dP[0] and dP[1]
            // through the Center setter.
            double dCenterPixDist = clsSettingUtil.getDistance2Point(Center, pfPos);                    //Pix
            // Must come before GetThetaWithTilts, because ConvPixel2XYZ reads the dRho matrix this
            // call rebuilds.
            SetDetecTilts(RadHorizontal, RadVertical);
            double dTheta = GetThetaWithTilts(pfPos.X, pfPos.Y);

            double dThita = 2.0d * dTheta;
            // Adjacent side from the opposite side and 2θ; with zero tilt this comes back to
            // dP[2], so the result equals dP[2] × PxDist × PxPitch. A pfPos equal to Center makes
            // both 0 and the result NaN.
            double dDist = dCenterPixDist / Math.Tan(dThita);

            retDist = dDist * (PxDist * PxPitch);
            return retDist;
        }

        /// <summary>
        /// dTwoTheta is in radians, and the tilts are passed in radians instead of read from the
        /// properties, so the matrix is left set to these tilts afterwards.
        /// </summary>
        public double GetRadiusToTilts(double dTwoTheta, double dModRadius, double dAngle, double dRadHorizontal, double dRadVertical)
        {
            double dRadAngle = clsSettingUtil.getRadianFromDegree(dAngle);
            SetDetecTilts(dRadHorizontal, dRadVertical);
            double dCos = Math.Cos(dRadAngle);
            double dSin = Math.Sin(dRadAngle);
            double dGamma = GetGammaWithTilts(dCos, dSin, dRadHorizontal, dRadVertical);
            double dThita = Math.PI - dTwoTheta - dGamma;

            // Inverts the law-of-sines step to get the sample-to-ring length; with zero tilt,
            // sin(dThita)/sin(2θ) is 1/tan 2θ, so the next line returns dModRadius unchanged.
            double dInterRadius = (dModRadius * Math.Sin(dThita)) / Math.Sin(dTwoTheta);
            double dRadius = dInterRadius * Math.Tan(dTwoTheta);

            return dRadius;
        }

        #endregion

        #region PrivateMethod

        /// <summary>
        /// dR[0] takes the vertical tilt, dR[1] the horizontal tilt and dR[2] is always 0, so the
        /// rotation axis lies in the detector plane.
        /// </summary>
        private void SetDetecTilts(double dRadHorizontal, double dRadVertical)
        {
            m_stDetec.bUsed = true;
            m_stDetec.dR[0] = dRadVertical;
            m_stDetec.dR[1] = dRadHorizontal;
            m_stDetec.dR[2] = 0.0d;

            UpdateDetectorStruct();
        }

        /// <summary>
        /// ピクセルからの回転を考慮したθの角度を返す
        /// </summary>
        /// <param name="px"></param>
        /// <param name="py"></param>
        /// <returns></returns>
        private double GetThetaWithTilts(double px, double py)
        {
            double retTheta = 0.0d;
            retTheta = GetPixelTheta(px, py);
            return retTheta;
        }

        /// <summary>
        /// ピクセルからの回転考慮の極座標を返す
        /// </summary>
        /// <param name="px"></param>
        /// <param name="py"></param>
        /// <returns></returns>
        private double GetGammaWithTilts(double px, double py)
        {
            double retGamma = GetGammaWithTilts(px, py, RadHorizontal, RadVertical);
            return retGamma;
        }

        private double GetGammaWithTilts(double px, double py, double dRadHorizontal, double dRadVertical)
        {
            double retGamma = 0.0d;
            SetDetecTilts(dRadHorizontal, dRadVertical);
            retGamma = GetPixelGamma(px, py);
            return retGamma;
        }

        private void UpdateDetectorStruct()
        {
            // SetDetecTilts sets bUsed to true just before calling this, so the early return only
            // matters if it is reached another way.
            if (m_stDetec.bUsed == false) { return; }

            double tan = m_stDetec.dR[0];
            double tad = m_stDetec.dR[1];
            double tar = m_stDetec.dR[2];

            // Cleared first so that no inverse from an earlier tilt remains when th is zero or the
            // determinant is zero.
            m_stDetec.bInverse = false;
            m_stDetec.dInvDatA = 0.0d;
            m_stDetec.dInv00 = 0.0d;
            m_stDetec.dInv01 = 0.0d;
            m_stDetec.dInv02 = 0.0d;
            m_stDetec.dInv10 = 0.0d;
            m_stDetec.dInv11 = 0.0d;
            m_stDetec.dInv12 = 0.0d;
            m_stDetec.dInv20 = 0.0d;
            m_stDetec.dInv21 = 0.0d;
            m_stDetec.dInv22 = 0.0d;

            // Length of the tilt vector, used as the rotation angle in radians; e.g. tilts (0.3,
            // 0.4, 0) give th = 0.5.
            double th = Math.Sqrt(Math.Pow(tan, 2.0d) + Math.Pow(tad, 2.0d) + Math.Pow(tar, 2.0d));

            // With no tilt, dRho is the identity, bInverse stays false, and pixel vectors pass
            // through unrotated.
            if (th == 0)
            {
                m_stDetec.dRho00 = 1.0;
                m_stDetec.dRho01 = 0.0;
                m_stDetec.dRho02 = 0.0;
                m_stDetec.dRho10 = 0.0;
                m_stDetec.dRho11 = 1.0;
                m_stDetec.dRho12 = 0.0;
                m_stDetec.dRho20 = 0.0;
                m_stDetec.dRho21 = 0.0;
                m_stDetec.dRho22 = 1.0;
                return;
            }
            else
            {
                // Normalizing gives the unit axis; e.g. (0.3, 0.4, 0) with th 0.5 becomes (0.6,
                // 0.8, 0).
                tan /= th;
                tad /= th;
                tar /= th;

                double ca = Math.Cos(th);
                double sa = Math.Sin(th);
                double ma = 1.0 - ca;

                // Each entry mixes ca, sa and ma = 1 − ca with products of the axis components;
                // only these dRho entries are read by the vector conversions below.
                m_stDetec.dRho00 = ca + tan * tan * ma;
                m_stDetec.dRho01 = tan * tad * ma - tar * sa;
                m_stDetec.dRho02 = tad * sa + tan * tar * ma;

                m_stDetec.dRho10 = tar * sa + tan * tad * ma;
                m_stDetec.dRho11 = ca + tad * tad * ma;
                m_stDetec.dRho12 = -tad * sa + tad * tar * ma;

                m_stDetec.dRho20 = -tad * sa + tan * tar * ma;
                m_stDetec.dRho21 = tan * sa + tad * tar * ma;
                m_stDetec.dRho22 = ca + tar * tar * ma;

                // Determinant of dRho by the rule of Sarrus: three forward diagonal products minus
                // three backward ones.
                double datb1 = m_stDetec.dRho00 * m_stDetec.dRho11 * m_stDetec.dRho22;
                double datb2 = m_stDetec.dRho10 * m_stDetec.dRho21 * m_stDetec.dRho02;
                double datb3 = m_stDetec.dRho20 * m_stDetec.dRho01 * m_stDetec.dRho12;
                double datb4 = m_stDetec.dRho00 * m_stDetec.dRho21 * m_stDetec.dRho12;
                double datb5 = m_stDetec.dRho20 * m_stDetec.dRho11 * m_stDetec.dRho02;
                double datb6 = m_stDetec.dRho10 * m_stDetec.dRho01 * m_stDetec.dRho22;
                double datb = datb1 + datb2 + datb3 - datb4 - datb5 - datb6;

                if (datb != 0.0)
                {
                    m_stDetec.bInverse = true;

                    m_stDetec.dInvDatA = 1.0d / datb;

                    // Adjugate entries; the inverse matrix is dInvDatA times these.
                    m_stDetec.dInv00 = m_stDetec.dRho11 * m_stDetec.dRho22 - m_stDetec.dRho12 * m_stDetec.dRho21;
                    m_stDetec.dInv01 = m_stDetec.dRho02 * m_stDetec.dRho21 - m_stDetec.dRho01 * m_stDetec.dRho22;
                    m_stDetec.dInv02 = m_stDetec.dRho01 * m_stDetec.dRho12 - m_stDetec.dRho02 * m_stDetec.dRho11;
                    m_stDetec.dInv10 = m_stDetec.dRho12 * m_stDetec.dRho20 - m_stDetec.dRho10 * m_stDetec.dRho22;
                    m_stDetec.dInv11 = m_stDetec.dRho00 * m_stDetec.dRho22 - m_stDetec.dRho02 * m_stDetec.dRho20;
                    m_stDetec.dInv12 = m_stDetec.dRho02 * m_stDetec.dRho10 - m_stDetec.dRho00 * m_stDetec.dRho12;
                    m_stDetec.dInv20 = m_stDetec.dRho10 * m_stDetec.dRho21 - m_stDetec.dRho11 * m_stDetec.dRho20;
                    m_stDetec.dInv21 = m_stDetec.dRho01 * m_stDetec.dRho20 - m_stDetec.dRho00 * m_stDetec.dRho21;
                    m_stDetec.dInv22 = m_stDetec.dRho00 * m_stDetec.dRho11 - m_stDetec.dRho01 * m_stDetec.dRho10;

                }
            }
        }

        private double GetPixelGamma(double px, double py)
        {
            double[] v1 = new double[3];
            // Unit z axis; its dot product with nv1 is just nv1[2], the cosine of the angle to the
            // detector normal.
            double[] v0 = new double[3]{ 0.0d, 0.0d, 1.0d} ;
            double[] nv1 = new double[3];
            double dotValue;
            double retVal;

            ConvPixel3XYZ(px, py, ref v1);                  //ピクセル位置が平らだと仮定した場合の３次元ベクトル
            NormalizeVector(v1, ref nv1);                   //３次元ベクトルを正規ベクトルへ
            dotValue = v0[0] * nv1[0] + v0[1] * nv1[1] + v0[2] * nv1[2];    //正規ベクトルの内積を求める
            // Supplement of the angle to z; a vector that stays in the plane gives π − π/2 = π/2.
            retVal = (Math.PI - Math.Acos(dotValue));

            return retVal;
        }

        private double GetPixelTheta(double px, double py)
        {
            double[] v1 = new double[3];
            double[] v0 = new double[3] { 0.0d, 0.0d, 1.0d };
            double[] nv1 = new double[3];
            double dotValue;
            double retVal;

            ConvPixel2XYZ(px, py, ref v1);                  //ピクセル位置が平らだと仮定した場合の３次元ベクトル
            NormalizeVector(v1, ref nv1);                   //３次元ベクトルを正規ベクトルへ
            dotValue = v0[0] * nv1[0] + v0[1] * nv1[1] + v0[2] * nv1[2];    //正規ベクトルの内積を求める
            // Acos gives the full scattering angle 2θ, so halving returns θ.
            retVal = Math.Acos(dotValue) / 2.0d;

            return retVal;
        }

        /// <summary>
        /// Rotates (px, py, 0) with no center subtraction and no distance offset, so the input acts
        /// as a direction in the detector plane.
        /// </summary>
        private void ConvPixel3XYZ(double px, double py, ref double[] retArr)
        {
            double vx = px;
            double vy = py;
            double vz = 0.0d;

            retArr[0] = m_stDetec.dRho00 * vx + m_stDetec.dRho01 * vy + m_stDetec.dRho02 * vz;
            retArr[1] = m_stDetec.dRho10 * vx + m_stDetec.dRho11 * vy + m_stDetec.dRho12 * vz;
            retArr[2] = m_stDetec.dRho20 * vx + m_stDetec.dRho21 * vy + m_stDetec.dRho22 * vz;
        }

        /// <summary>
        /// Takes the pixel relative to the center in dP, rotates it, then adds the pixel distance
        /// dP[2] along z after rotation, giving the ray from the sample to the pixel.
        /// </summary>
        private void ConvPixel2XYZ(double px, double py, ref double[] retArr)
        {
            double vx = px - m_stDetec.dP[0];
            double vy = py - m_stDetec.dP[1];
            double vz = 0.0d;

            retArr[0] = m_stDetec.dRho00 * vx + m_stDetec.dRho01 * vy + m_stDetec.dRho02 * vz;
            retArr[1] = m_stDetec.dRho10 * vx + m_stDetec.dRho11 * vy + m_stDetec.dRho12 * vz;
            retArr[2] = m_stDetec.dRho20 * vx + m_stDetec.dRho21 * vy + m_stDetec.dRho22 * vz;
            retArr[2] += m_stDetec.dP[2];
        }

        /// <summary>
        /// retVector is always replaced by a new array; on zero length it stays all zero and false
        /// is returned, and callers here ignore that flag, so a zero vector gives a dot product of
        /// 0.
        /// </summary>
        public bool NormalizeVector(double[] dVector, ref double[] retVector)
        {
            bool bRetValue = true;

            double dLength = 0.0d;
            retVector = new double[3]; 

            dLength = Math.Sqrt(Math.Pow(dVector[0], 2.0d) + Math.Pow(dVector[1], 2.0d) + Math.Pow(dVector[2], 2.0d));

            if (dLength == 0.0d) { bRetValue = false; }
            else
            {
                retVector[0] = dVector[0] / dLength;
                retVector[1] = dVector[1] / dLength;
                retVector[2] = dVector[2] / dLength;
                bRetValue = true;
            }
            return bRetValue;
        }


        #endregion


    }
}
