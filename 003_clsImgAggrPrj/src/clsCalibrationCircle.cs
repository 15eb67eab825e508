/*
 * Models one calibration ring of a detector image. Bragg's relation turns Wavelength and lattice
 * spacing D into a scattering angle 2θ, and Distance times tan(2θ) gives the expected ring radius.
 * Two parallel point arrays hold the data: survey points, which callers fill through
 * SetSurveyData, and theory points, which SetTilts regenerates around Center through a
 * clsSlopeCoordinate built from the current distance, pixel size and tilts. The refinement methods
 * compare the two arrays to estimate a new distance, center and radius, and then either the
 * wavelength or the distance, while AdjustTilts and AdjustTiltsPoint search tilt angles by calling
 * SetTilts for every candidate. Many methods rewrite shared state as they go, so SetTwoTheta,
 * SetDefRadius and SetTilts must run in that order after Distance, Wavelength, Center or the tilts
 * change. Distance is held as millimetres times 10^7 and is divided back by 10^7 on output.
 */
using System;
using System.Collections.Generic;



using System.Drawing;



namespace clsImgAggrPrj
{
    public class clsCalibrationCircle
    {
        /// <summary>
        /// Ring center in pixel coordinates. Every radial distance in the class is measured from
        /// it, and SetTilts places the theory points around it, so changing it leaves the theory
        /// points stale until SetTilts runs again.
        /// </summary>
        public PointF Center
        {
            get
            {
                return m_pfCenter;
            }
            set
            {
                m_pfCenter = new PointF(value.X, value.Y);
            }
        }

        /// <summary>
        /// Held in millimetres times 10^7: CreateTheoryCircle scales it up, and the reported
        /// outputs divide it back down. Divided by PxDist it gives the distance in pixels.
        /// </summary>
        public double Distance { get; set; }

        /// <summary>
        /// Used by SetTwoTheta, where only its ratio to D matters, so it must share D's length
        /// unit. The debug report labels it in ångström.
        /// </summary>
        public double Wavelength { get; set; }

        /// <summary>
        /// Expected ring radius in Distance units. It is 0 until SetDefRadius runs, and
        /// RefineWavelengthDistance overwrites it with the refined radius. When it is NaN, SetTilts
        /// does not rebuild the theory points.
        /// </summary>
        public double DefRadius { get; set; }

        /// <summary>
        /// Image size in pixels, fixed at construction. SetTilts disables theory points outside [0,
        /// ImgWidth) x [0, ImgHeight).
        /// </summary>
        public ulong ImgWidth 
        { 
            get
            {
                return m_ulImgWidth;
            } 
        }
        public ulong ImgHeight
        {
            get
            {
                return m_ulImgHeight;
            } 
        }

        /// <summary>
        /// Lattice spacing given at construction. SetTwoTheta uses it, and RefineDistanceWavelength
        /// passes D*N to the refine helpers.
        /// </summary>
        public double D 
        { 
            get
            {
                return m_dD;
            } 
        }
        /// <summary>
        /// Order given at construction. For any nonzero value it cancels out of SetTwoTheta, but it
        /// is still passed to the refine helpers.
        /// </summary>
        public int N
        {
            get
            {
                return m_iN;
            } 
        }
        /// <summary>
        /// Scattering angle 2θ in radians. It is NaN until the constructor calls SetTwoTheta, and
        /// NaN again when Wavelength exceeds 2*D.
        /// </summary>
        public double TwoTheta
        {
            get
            {
                return m_dTwoTheta;
            }
        }

        /// <summary>
        /// Number of ring sample points, read from the survey array. Loops use the same bound to
        /// index the theory array, so both arrays must be at least this long. Reading it throws
        /// when the arrays were never allocated.
        /// </summary>
        public int Count
        {
            get
            {
                return m_arrSurvey.Length;
            }
        }

        /// <summary>
        /// Mean pixel size in Distance units per pixel. Example: width 0.5 and height 0.7 give 0.6.
        /// The class uses it throughout to convert pixel lengths to Distance units and back.
        /// </summary>
        public double PxDist
        {
            get
            {
                return (m_dPxWidth + m_dPxHeight) / 2.0;
            }
        }

        /// <summary>
        /// Horizontal tilt in degrees. It is NaN after the main constructor until SetTilts sets it,
        /// and RadHorizontal converts it for RefineRadius.
        /// </summary>
        public double Horizontal { get; set; }

        public double RadHorizontal
        {
            get
            {
                return clsSettingUtil.getRadianFromDegree(Horizontal);
            }
        }

        /// <summary>
        /// Vertical tilt in degrees, handled like Horizontal. RadVertical converts it for
        /// RefineRadius.
        /// </summary>
        public double Vertical { get; set; }

        public double RadVertical
        {
            get
            {
                return clsSettingUtil.getRadianFromDegree(Vertical);
            }
        }

        /// <summary>
        /// Measured ring points, written by callers through SetSurveyData and switched off by
        /// JudgeEnableData. Entry i is always compared with m_arrTheory[i].
        /// </summary>
        public stCalibrationPoint[] m_arrSurvey;
        /// <summary>
        /// Computed ring points. SetTilts replaces every entry, so values stored through
        /// SetTheoryData last only until the next SetTilts.
        /// </summary>
        public stCalibrationPoint[] m_arrTheory;

        /// <summary>
        /// In radians. NaN marks that SetTwoTheta has not run.
        /// </summary>
        private double m_dTwoTheta = double.NaN;
        /// <summary>
        /// Tilted-detector geometry built by SetTilts. It stays null until a SetTilts call finds
        /// Distance, DefRadius and both pixel sizes not NaN, so AverageDistance and RefineRadius
        /// need such a call first.
        /// </summary>
        private clsSlopeCoordinate CLS_SLOPE;

        private double m_dD;
        private int m_iN;
        private ulong m_ulImgWidth;
        private ulong m_ulImgHeight;

        /// <summary>
        /// Pixel size in Distance units per pixel, since Distance divided by PxDist is treated as
        /// pixels.
        /// </summary>
        private double m_dPxWidth;
        private double m_dPxHeight;

        private PointF m_pfCenter = new PointF();
        
        /// <summary>
        /// Tilts start as NaN, and the arrays are allocated only when count is above 0. With 0 or
        /// less they stay null, and Count and every loop over the points throw until the arrays are
        /// assigned. TwoTheta and then DefRadius are computed here in that order, while the theory
        /// entries hold default values until SetTilts runs.
        /// </summary>
        public clsCalibrationCircle(PointF center, double wavelength, double distance, double pxWidth, double pxHeight, double d, int n, int count, ulong imgWidth, ulong imgHeight)
        {
            this.DefRadius = 0;
            this.Horizontal = double.NaN;
            this.Vertical = double.NaN;

            this.m_dD = d;
            this.m_iN = n;

            this.m_ulImgWidth = imgWidth;
            this.m_ulImgHeight = imgHeight;

            this.Wavelength = wavelength;
            this.Distance = distance;
            this.m_dPxWidth = pxWidth;
            this.m_dPxHeight = pxHeight;

            this.m_pfCenter = new PointF(center.X, center.Y);
            SetTwoTheta();
            SetDefRadius();

            if (count > 0)
            {
                this.m_arrSurvey = new stCalibrationPoint[count];
                this.m_arrTheory = new stCalibrationPoint[count];
            }
        }

        /// <summary>
        /// Copies geometry, tilts and both arrays into new arrays, and copies CLS_SLOPE through its
        /// own copy constructor. DefRadius is recomputed from D, Wavelength and Distance rather
        /// than copied, so a radius stored by RefineWavelengthDistance does not carry over. Neither
        /// src array may be null.
        /// </summary>
        public clsCalibrationCircle(clsCalibrationCircle src)
        {
            this.DefRadius = 0;

            this.m_dD = src.m_dD;
            this.m_iN = src.m_iN;

            this.m_ulImgWidth = src.m_ulImgWidth;
            this.m_ulImgHeight = src.m_ulImgHeight;

            this.Horizontal = src.Horizontal;
            this.Vertical = src.Vertical;

            this.m_pfCenter = new PointF(src.m_pfCenter.X, src.m_pfCenter.Y);
            this.Wavelength = src.Wavelength;
            this.Distance = src.Distance;
            this.m_dPxWidth = src.m_dPxWidth;
            this.m_dPxHeight = src.m_dPxHeight;

            SetTwoTheta();
            SetDefRadius();

            if (src.CLS_SLOPE != null)
            {
                this.CLS_SLOPE = new clsSlopeCoordinate(src.CLS_SLOPE);
            }

            this.m_arrSurvey = new stCalibrationPoint[src.m_arrSurvey.Length];
            this.m_arrTheory = new stCalibrationPoint[src.m_arrTheory.Length];
            Array.Copy(src.m_arrSurvey, this.m_arrSurvey, src.m_arrSurvey.Length);
            Array.Copy(src.m_arrTheory, this.m_arrTheory, src.m_arrTheory.Length);
        }

        /// <summary>
        /// Drops the references to the slope object and the point arrays, then asks the runtime for
        /// a collection.
        /// </summary>
        ~clsCalibrationCircle()
        {
            CLS_SLOPE = null;
            m_arrSurvey = null;
            m_arrTheory = null;

            GC.Collect();
        }

        /// <summary>
        /// Unlike the copy constructor, this goes through the main constructor, so the clone starts
        /// with NaN tilts and no CLS_SLOPE. It needs SetTilts before AverageDistance or
        /// RefineRadius can run, and only the point arrays are copied over.
        /// </summary>
        public clsCalibrationCircle Clone()
        {
            clsCalibrationCircle cClone = new clsCalibrationCircle(
                this.m_pfCenter,
                this.Wavelength,
                this.Distance,
                this.m_dPxWidth,
                this.m_dPxHeight,
                this.m_dD,
                this.m_iN,
                this.m_arrSurvey.Length,
                this.m_ulImgWidth,
                this.m_ulImgHeight
                );

            Array.Copy(this.m_arrSurvey, cClone.m_arrSurvey, this.m_arrSurvey.Length);
            Array.Copy(this.m_arrTheory, cClone.m_arrTheory, this.m_arrTheory.Length);

            return cClone;
        }

        public void SetTwoTheta()
        {
            // With dK0 = 2π/(d·n), the asin argument reduces to λ/(2d) for any nonzero n, which is
            // sin θ = λ/(2d). Example: d = 2 and λ = 1 give 0.25, so θ = asin 0.25 ≈ 0.2527 rad
            // and TwoTheta ≈ 0.5054 rad.
            double dK0 = (2 * Math.PI) / (m_dD * m_iN);
            double dAsin = (m_iN * dK0 * this.Wavelength) / (4 * Math.PI);

            // When λ > 2d the argument exceeds 1 and Math.Asin returns NaN. That NaN flows into
            // DefRadius, and SetTilts then does not rebuild the theory ring.
            double dValueAsin = Math.Asin(dAsin);

            this.m_dTwoTheta = 2 * dValueAsin;
        }

        /// <summary>
        /// Expected ring radius in Distance units: Distance * tan(TwoTheta). It depends on TwoTheta, so
        /// SetTwoTheta must run first for the current values.
        /// </summary>
        public void SetDefRadius()
        {
            // Example: Distance 1e9 (100 mm) with TwoTheta 0.5054 rad gives tan ≈ 0.5528, so the
            // radius is about 5.53e8.
            double dRTan = this.Distance * Math.Tan(this.m_dTwoTheta);

            this.DefRadius = dRTan;
        }

        public stCalibrationPoint GetSurveyPoint(int index)
        {
            return GetPointData(index, true);
        }

        public stCalibrationPoint GetTheoryPoint(int index)
        {
            return GetPointData(index, false);
        }

        /// <summary>
        /// Returns a field-by-field copy of entry index from the survey or the theory array, with a
        /// new PointF. An index outside the array throws IndexOutOfRangeException.
        /// </summary>
        private stCalibrationPoint GetPointData(int index, bool bSurvey)
        {
            stCalibrationPoint stValue = new stCalibrationPoint();

            if (bSurvey)
            {
                stValue.bEnable = this.m_arrSurvey[index].bEnable;
                stValue.dAngle = this.m_arrSurvey[index].dAngle;
                stValue.dDistance = this.m_arrSurvey[index].dDistance;
                stValue.dTwoTheta = this.m_arrSurvey[index].dTwoTheta;
                stValue.dValue = this.m_arrSurvey[index].dValue;
                stValue.pfPos = new PointF(this.m_arrSurvey[index].pfPos.X, this.m_arrSurvey[index].pfPos.Y);
            }
            else
            {
                stValue.bEnable = this.m_arrTheory[index].bEnable;
                stValue.dAngle = this.m_arrTheory[index].dAngle;
                stValue.dDistance = this.m_arrTheory[index].dDistance;
                stValue.dTwoTheta = this.m_arrTheory[index].dTwoTheta;
                stValue.dValue = this.m_arrTheory[index].dValue;
                stValue.pfPos = new PointF(this.m_arrTheory[index].pfPos.X, this.m_arrTheory[index].pfPos.Y);
            }

            return stValue;
        }

        /// <summary>
        /// Stores the tilts first. When Distance, DefRadius and both pixel sizes are not NaN, it
        /// builds a new CLS_SLOPE and regenerates every theory point. Otherwise only the tilt
        /// properties change, and the old theory points and CLS_SLOPE remain. NaN tilts are not
        /// tested here.
        /// </summary>
        public void SetTilts(double horizontal, double vertical)
        {
            this.Horizontal = horizontal;
            this.Vertical = vertical;

            string strLog = "";

            if (!double.IsNaN(Distance) && !double.IsNaN(this.DefRadius) && !double.IsNaN(this.m_dPxWidth) && !double.IsNaN(this.m_dPxHeight))
            {
                this.CLS_SLOPE = new clsSlopeCoordinate(this.m_pfCenter, (double)this.Distance,
                this.m_dPxWidth, this.m_dPxHeight,
                1.0f, this.Horizontal, this.Vertical
                );

                // Returns one integer pixel position per theory entry, computed from DefRadius and
                // θ = TwoTheta/2 for the current center, distance, pixel sizes and tilts.
                Point[] arrConvCoord = CLS_SLOPE.GetCoordinateArr(this.DefRadius, this.m_dTwoTheta / 2.0, this.m_arrTheory.Length);

                // Points are spaced evenly around the full circle. Example: 72 entries sit 5°
                // apart and 360 entries sit 1° apart.
                double dAngleDelta = (360.0 / this.m_arrTheory.Length);

                for (int i = 0; i < this.m_arrTheory.Length; i++)
                {
                    // Each entry is replaced whole, so any dValue or flags stored earlier through
                    // SetTheoryData are lost.
                    this.m_arrTheory[i] = new stCalibrationPoint();
                    this.m_arrTheory[i].dAngle = (dAngleDelta * i);

                    // Distance from the center in pixels. pfPos comes from an integer Point, so
                    // theory positions are always whole pixels.
                    double dDistance2D = clsSettingUtil.getDistance2Point(this.m_pfCenter.X, this.m_pfCenter.Y,
                        arrConvCoord[i].X, arrConvCoord[i].Y);

                    this.m_arrTheory[i].dDistance = dDistance2D;

                    this.m_arrTheory[i].pfPos = new PointF(arrConvCoord[i].X, arrConvCoord[i].Y);
                    this.m_arrTheory[i].dValue = 0.0;
                    // A point is enabled only inside [0, ImgWidth) x [0, ImgHeight). A point at x
                    // = ImgWidth already counts as off-image.
                    if (this.m_arrTheory[i].pfPos.X < 0 || this.m_arrTheory[i].pfPos.Y < 0 ||
                        this.m_arrTheory[i].pfPos.X >= this.ImgWidth || this.m_arrTheory[i].pfPos.Y >= this.ImgHeight)
                    {
                        this.m_arrTheory[i].bEnable = false;
                    }
                    else
                    {
                        this.m_arrTheory[i].bEnable = true;
                    }

                    // Angle from the pixel radius: the radius times PxDist, over Distance, then
                    // atan. Example: when that product equals Distance the ratio is 1 and
                    // dTwoTheta is π/4.
                    this.m_arrTheory[i].dTwoTheta = Math.Atan((dDistance2D * PxDist) / Distance);
                    strLog = this.m_arrTheory[i].bEnable.ToString() + "\t";
                    strLog += this.m_arrTheory[i].dAngle.ToString() + "\t";
                    strLog += this.m_arrTheory[i].dDistance.ToString() + "\t";
                    strLog += this.m_arrTheory[i].pfPos.X.ToString() + "\t";
                    strLog += this.m_arrTheory[i].pfPos.Y.ToString() + "\t";
                    strLog += this.m_arrTheory[i].dTwoTheta.ToString() + "\t";
                    strLog += this.m_arrTheory[i].dValue.ToString() + "\t";
                }
            }
        }

        /// <summary>
        /// Stores a copy of data at index, replacing the whole entry. index must lie within the
        /// survey array.
        /// </summary>
        public void SetSurveyData(int index, stCalibrationPoint data)
        {
            this.m_arrSurvey[index] = new stCalibrationPoint();
            this.m_arrSurvey[index].bEnable = data.bEnable;
            this.m_arrSurvey[index].dAngle = data.dAngle;
            this.m_arrSurvey[index].dDistance = data.dDistance;
            this.m_arrSurvey[index].dValue = data.dValue;
            this.m_arrSurvey[index].pfPos = new PointF(data.pfPos.X, data.pfPos.Y);
            this.m_arrSurvey[index].dTwoTheta = data.dTwoTheta;
        }

        /// <summary>
        /// Overwrites the fields of the existing theory entry in place. The next SetTilts discards
        /// these values.
        /// </summary>
        public void SetTheoryData(int index, stCalibrationPoint data)
        {
            this.m_arrTheory[index].bEnable = data.bEnable;
            this.m_arrTheory[index].dAngle = data.dAngle;
            this.m_arrTheory[index].dDistance = data.dDistance;
            this.m_arrTheory[index].dValue = data.dValue;
            this.m_arrTheory[index].pfPos = new PointF(data.pfPos.X, data.pfPos.Y);
            this.m_arrTheory[index].dTwoTheta = data.dTwoTheta;
        }

        /// <summary>
        /// Disables survey entry i when its position is farther than dJudgeDistance - 1 pixels from
        /// theory entry i. Example: dJudgeDistance 5 gives a threshold of 4, so a gap of 4.5
        /// disables the point and a gap of exactly 4 keeps it. Entries are only switched off, never
        /// back on, and the theory flags are not consulted.
        /// </summary>
        public void JudgeEnableData(double dJudgeDistance)
        {
            PointF pfSurvey;
            PointF pfTheory;

            for (int i = 0; i < this.Count; i++)
            {
                pfSurvey = this.m_arrSurvey[i].pfPos;
                pfTheory = this.m_arrTheory[i].pfPos;
                double dDistance2D = clsSettingUtil.getDistance2Point(pfSurvey, pfTheory);
                if( (((double)dJudgeDistance - 1) < dDistance2D))
                {
                    this.m_arrSurvey[i].bEnable = false;
                }
            }
        }

        /// <summary>
        /// Returns the mean of (survey angle - TwoTheta) over enabled survey points. Each survey
        /// angle is the pixel radius from Center times PxDist over Distance, taken as the ratio
        /// itself with no atan. As a side effect, every enabled survey entry gets this radius and
        /// angle written back. Returns false with NaN when no survey point is enabled.
        /// </summary>
        private bool AverageDeltaTheta(ref double retAveTheta)
        {
            bool bReturn = false;
            retAveTheta = double.NaN;

            double dTotalTheta = 0;

            int iCount = 0;

            for (int i = 0; i < this.Count; i++)
            {
                stCalibrationPoint stSurvey = this.GetSurveyPoint(i);
                if (stSurvey.bEnable)
                {
                    double dLenEtoP = clsSettingUtil.getDistance2Point(this.Center, stSurvey.pfPos);
                    double dTwoTheta = (dLenEtoP * this.PxDist) / Distance;

                    stSurvey.dDistance = dLenEtoP;
                    stSurvey.dTwoTheta = dTwoTheta;
                    this.SetSurveyData(i, stSurvey);

                    // The sum is positive when the measured radii exceed what TwoTheta predicts.
                    dTotalTheta = dTotalTheta + (stSurvey.dTwoTheta - this.TwoTheta);
                    iCount++;
                }
            }

            if (iCount > 0)
            {
                retAveTheta = dTotalTheta / iCount;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Averages the value clsSettingUtil.getDeltaL returns for each enabled survey point. Its
        /// inputs are the point's pixel radius from Center, TwoTheta, the matching theory angle,
        /// deltaTheta and the distance in pixels (Distance / PxDist). When no survey point is
        /// enabled, retAveL is left untouched and false is returned.
        /// </summary>
        private bool AverageDeltaL(double deltaTheta, ref double retAveL)
        {
            bool bReturn = false;
            double dDeltaTheta = deltaTheta;
            double dTempL = (double)(this.Distance / this.PxDist);

            double dTotalL = 0;

            int iCount = 0;

            for (int i = 0; i < this.Count; i++)
            {
                stCalibrationPoint stSurvey = this.GetSurveyPoint(i);
                stCalibrationPoint stTheory = this.GetTheoryPoint(i);
                if (stSurvey.bEnable)
                {
                    double dLenEtoP = clsSettingUtil.getDistance2Point(this.Center, stSurvey.pfPos);

                    double dLen = dLenEtoP;

                    double dL = clsSettingUtil.getDeltaL(
                        dLen,
                        this.TwoTheta,
                        stTheory.dTwoTheta,
                        dDeltaTheta,
                        dTempL
                        );

                    double dVal = dL;
                    dTotalL = dTotalL + dVal;
                    iCount++;
                }
            }

            if (iCount > 0)
            {
                retAveL = dTotalL / iCount;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Estimates the distance in pixels by inverting the radius formula of SetDefRadius: each
        /// enabled survey point gives its pixel radius divided by tan(TwoTheta), and these values
        /// are averaged. Example: a radius of 553 px with TwoTheta 0.5054 rad (tan ≈ 0.5528) gives
        /// about 1000 px. When no point is enabled, retAveL stays unchanged and false is returned.
        /// </summary>
        private bool AverageL(double deltaTheta, ref double retAveL)
        {
            bool bReturn = false;
            double dDeltaTheta = deltaTheta;
            double dTempL = (double)(this.Distance / this.PxDist);

            double dTotalL = 0;

            int iCount = 0;

            double dTarget = (this.TwoTheta) + (dDeltaTheta);
            double dTanTarget = Math.Tan(dTarget);

            double dTanTwoTheta = Math.Tan(this.TwoTheta);

            for (int i = 0; i < this.Count; i++)
            {
                stCalibrationPoint stSurvey = this.GetSurveyPoint(i);
                stCalibrationPoint stTheory = this.GetTheoryPoint(i);
                if (stSurvey.bEnable)
                {
                    double dLenEtoP = clsSettingUtil.getDistance2Point(this.Center, stSurvey.pfPos);
                    double dVal = dLenEtoP / dTanTwoTheta;

                    dTotalL = dTotalL + dVal;
                    iCount++;
                }
            }

            if (iCount > 0)
            {
                retAveL = dTotalL / iCount;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Averages CLS_SLOPE.GetDistanceToPoint over entries with both points enabled and the
        /// theory point strictly inside the image. These bounds exclude x = 0 and y = 0, which
        /// SetTilts still enables. CLS_SLOPE must come from a successful SetTilts. Returns false
        /// with 0 when no entry qualifies, and RefineWavelengthDistance treats the result as a
        /// distance in Distance units.
        /// </summary>
        public bool AverageDistance(ref double retDistance)
        {
            bool bReturn = false;
            retDistance = 0;

            double dTotalDist = 0.0;
            double dValue = 0.0;
            double dAve = 0.0;

            int iCount = 0;

            for (int i = 0; i < this.Count; i++)
            {
                stCalibrationPoint stSurvey = this.GetSurveyPoint(i);
                stCalibrationPoint stTheory = this.GetTheoryPoint(i);
                if (stSurvey.bEnable && stTheory.bEnable &&
                    stTheory.pfPos.X > 0 && stTheory.pfPos.Y > 0 &&
                     stTheory.pfPos.X < this.m_ulImgWidth && stTheory.pfPos.Y < this.m_ulImgHeight)
                {
                    dValue = this.CLS_SLOPE.GetDistanceToPoint(stSurvey.dAngle, stSurvey.pfPos);

                    dTotalDist = dTotalDist + dValue;
                    iCount++;
                }
            }

            if (iCount > 0)
            {
                dAve = dTotalDist / iCount;
                retDistance = dAve;
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Estimates a new center. A fresh clsSlopeCoordinate maps each accepted survey point back
        /// to a center, and those centers are averaged. An entry is accepted when both points are
        /// enabled and the theory point lies strictly inside the image. retPercent is the accepted
        /// fraction of Count, not a percentage: 54 of 72 gives 0.75, logged as 0.8. Returns false
        /// with (0, 0) and 0 when nothing is accepted. Center itself is not changed here.
        /// </summary>
        public bool RefineCenter(ref PointF retCenter, ref double retPercent)
        {
            bool bReturn = false;
            retCenter = new PointF();
            retPercent = 0.0;

            double dTolX = 0.0;
            double dTolY = 0.0;
            double dTolXAccept = 0.0;
            double dTolYAccept = 0.0;
            int iCount = 0;

            string strLog = "";

            PointF pfConvCenter = new PointF();

            // Separate from CLS_SLOPE and built with PxDist for both pixel sizes, so it does not
            // depend on a prior SetTilts. It does read Horizontal and Vertical as currently
            // stored.
            clsSlopeCoordinate cSlope = new clsSlopeCoordinate(this.Center, this.Distance, this.PxDist, this.PxDist, 1.0f, this.Horizontal, this.Vertical);

            for (int i = 0; i < Count; i++)
            {
                stCalibrationPoint stSurvey = GetSurveyPoint(i);
                stCalibrationPoint stTheory = GetTheoryPoint(i);
                double dAngle = clsSettingUtil.getRadianFromDegree(stSurvey.dAngle);
                pfConvCenter = cSlope.GetCenterToConvPoint(this.TwoTheta / 2.0, stTheory.dAngle, stTheory.pfPos);
                dTolX = dTolX + pfConvCenter.X;
                dTolY = dTolY + pfConvCenter.Y;

                if (stTheory.pfPos.X > 0 && stTheory.pfPos.Y > 0 &&
                     stTheory.pfPos.X < this.m_ulImgWidth && stTheory.pfPos.Y < this.m_ulImgHeight &&
                     stTheory.bEnable && stSurvey.bEnable)
                {
                    // Only accepted survey points feed the averages. Each call passes θ =
                    // TwoTheta/2, the survey angle and the survey position.
                    pfConvCenter = cSlope.GetCenterToConvPoint(this.TwoTheta / 2.0, stSurvey.dAngle, stSurvey.pfPos);
                    dTolXAccept = dTolXAccept + pfConvCenter.X;
                    dTolYAccept = dTolYAccept + pfConvCenter.Y;

                    iCount++;
                }
            }

            if (iCount > 0)
            {
                double dAveX = dTolXAccept / iCount;
                double dAveY = dTolYAccept / iCount;

                retCenter.X = (float)dAveX;
                retCenter.Y = (float)dAveY;
                retPercent = (double)iCount / (double)Count;

                strLog = "CenterX=" + retCenter.X.ToString() + "\tCenterY=" + retCenter.Y.ToString();
                strLog += "\t (" + retPercent.ToString("0.0") + ")";

                System.Console.WriteLine(strLog);

                bReturn = true;
            }

            if (cSlope != null)
            {
                cSlope = null;
            }

            return bReturn;
        }

        /// <summary>
        /// Averages the tilt-corrected pixel radius that CLS_SLOPE.GetRadiusToTilts returns for
        /// each entry with both points enabled, then multiplies it by PxDist to give Distance
        /// units. Example: a mean of 500 px with PxDist 2 gives 1000. The value passed in through
        /// retRadius is never read: it becomes NaN at once and stays NaN when no entry qualifies.
        /// CLS_SLOPE must come from SetTilts.
        /// </summary>
        private bool RefineRadius(ref double retRadius)
        {
            bool bReturn = false;
            retRadius = double.NaN;
            double dValue = 0.0;

            double dTotalRadius = 0;

            int iCount = 0;

            string strLog = "";

            for (int i = 0; i < this.Count; i++)
            {
                if (this.m_arrTheory[i].bEnable && this.m_arrSurvey[i].bEnable)
                {
                    double dDist = clsSettingUtil.getDistance2Point(this.Center, this.m_arrSurvey[i].pfPos);
                    double dRadiusPixel = this.CLS_SLOPE.GetRadiusToTilts(this.TwoTheta, dDist,
                        this.m_arrSurvey[i].dAngle, this.RadHorizontal, this.RadVertical);

                    dTotalRadius = dTotalRadius + dRadiusPixel;
                    iCount++;
                }
            }

            if (iCount > 0)
            {
                retRadius = 0;
                dValue = dTotalRadius / iCount;
                retRadius = dValue * this.PxDist;

                strLog = "Radius=" + retRadius.ToString() + " (" + dValue.ToString() + ")";
                System.Console.WriteLine(strLog);

                bReturn = true;
            }

            return bReturn;
        }

        private double RefineDistance(double wavelength, double distance, double radius)
        {
            return RefineDistanceWavelength(false, wavelength, distance, radius);
        }

        private double RefineWavelength(double wavelength, double distance, double radius)
        {
            return RefineDistanceWavelength(true, wavelength, distance, radius);
        }

        /// <summary>
        /// Hands D*N, N, the radius and either the distance or the wavelength to a clsSettingUtil
        /// refine helper. The wavelength result is returned as the helper gives it. The distance
        /// result is divided by 10^7 to return millimetres, so 1e9 becomes 100. Both results are
        /// printed to the console with D as a prefix.
        /// </summary>
        private double RefineDistanceWavelength(bool bWavelength, double wavelength, double distance, double radius)
        {
            double dReturn = double.NaN;
            string strLog = "[" + this.D.ToString() + "] ";

            if (bWavelength)
            {
                dReturn = 0;
                dReturn = clsSettingUtil.getRefineWaveLength(distance, this.D * this.N,
                radius, this.N);

                strLog = strLog + "Wevelength=" + dReturn.ToString();
            }
            else
            {
                dReturn = 0;
                double dDist = clsSettingUtil.getRefineDistance(wavelength, this.D * this.N,
                    radius, this.N);

                dReturn = dDist / Math.Pow(10, 7);

                strLog = strLog + "Distance=" + dDist.ToString() + "(" + dReturn.ToString() + ")";
            }

            System.Console.WriteLine(strLog);

            return dReturn;
        }

        /// <summary>
        /// Refines either the wavelength or the distance from the current survey points without
        /// moving the center. AverageDistance needs CLS_SLOPE from an earlier SetTilts. The
        /// distance flag is tested first when choosing the working Distance, but the wavelength
        /// flag is tested first when choosing the outputs, so with both set Distance is replaced by
        /// the measured value and a wavelength is returned. With neither flag set, the ref outputs
        /// keep their incoming values, yet true is still returned once RefineRadius succeeds.
        /// </summary>
        public bool RefineWavelengthDistance(stRefineCalibrationFlg stRefineFlg, double dHorizontal, double dVertical,
            ref double retWavelength, ref double retDistance)
        {
            bool bReturn = false;

            double dAve = 0.0;

            double dActDistance = this.Distance;
            double dActPixelL = 0.0;
            double dCalcPixelL = 0.0;
            double dTempRadius = 0.0;

            string strLog = "";

            double dSetDistance = 0.0;

            System.Console.WriteLine("--> RefineWavelengthDistance:");

            // When AverageDistance or RefineRadius finds no usable entry, false is returned and
            // the ref outputs are untouched, though Distance may already have been replaced.
            if (this.AverageDistance(ref dAve))
            {
                dCalcPixelL = dAve;
                // The measured distance converted to pixels. Example: 1e9 over PxDist 1e5 gives
                // 1e4 px.
                dActPixelL = dAve / this.PxDist;
                dSetDistance = 0.0;

                strLog = "L=" + dCalcPixelL.ToString();
                strLog = strLog + "\tPxL=" + (dCalcPixelL / Math.Pow(10, 7)).ToString() + "mm";

                System.Console.WriteLine(strLog);

                if(stRefineFlg.bDistance)
                {
                    this.Distance = dCalcPixelL;
                    dSetDistance = dActPixelL;
                }
                else if(stRefineFlg.bWaveLength)
                {
                    this.Distance = dActDistance;
                    dSetDistance = dActDistance / this.PxDist;
                }

                // DefRadius is computed here from the TwoTheta already held, before SetTwoTheta
                // refreshes it. This method does not change Wavelength or D, so the two agree
                // unless Wavelength was changed after the last SetTwoTheta.
                this.SetDefRadius();
                this.SetTwoTheta();

                dTempRadius = dSetDistance * Math.Tan(this.m_dTwoTheta);

                // Rebuilds the theory points and CLS_SLOPE for the new Distance and DefRadius with
                // the given tilts. RefineRadius depends on that CLS_SLOPE.
                this.SetTilts(dHorizontal, dVertical);

                if (this.RefineRadius(ref dTempRadius))
                {
                    // The refined radius replaces DefRadius, so later SetTilts calls place theory
                    // points on it until SetDefRadius runs again.
                    this.DefRadius = dTempRadius;

                    if (stRefineFlg.bWaveLength)
                    {
                        retWavelength = this.RefineWavelength(this.Wavelength, this.Distance, dTempRadius);
                        // Distance is reported back in millimetres.
                        retDistance = this.Distance / Math.Pow(10, 7);
                    }
                    else if (stRefineFlg.bDistance)
                    {
                        retDistance = this.RefineDistance(this.Wavelength, this.Distance, dTempRadius);
                        retWavelength = this.Wavelength;
                    }

                    System.Console.WriteLine("[" + this.D.ToString() + "] Distance=" + retDistance.ToString() +
                        " Wavelength=" + retWavelength.ToString());

                    bReturn = true;
                }                
            }

            System.Console.WriteLine("<-- RefineWavelengthDistance:");

            return bReturn;
        }

        /// <summary>
        /// Runs a full refinement pass. It estimates the distance from the ring radii, rebuilds the
        /// theory ring, moves Center to the refined center, recomputes each point's radius and
        /// angle about it, and then refines the radius and either the wavelength or the distance.
        /// Center is replaced even when refineFlg.bCenter is false; the flag only controls whether
        /// retParam.pfCenter is filled. d is copied into retParam only and does not change D.
        /// Fields that no branch sets keep the values new stCalibrationParam() gives them.
        /// </summary>
        public bool RefineParameter(
            stRefineCalibrationFlg refineFlg,
            long lImgWidth,
            long lImgHeight,
            double d,
            double dHorizontal, double dVertical,
            ref stCalibrationParam retParam
            )
        {
            bool bReturn = false;

            double dAveTheta = 0.0;
            double dAveL = 0.0;
            // This is the distance in pixels captured on entry. The wavelength branch reports the
            // current Distance in mm as retParam.dDistance.
            double dDistance = this.Distance / this.PxDist;
            double dRTilts = double.NaN;
            double dDist = double.NaN;
            double dRadius = double.NaN;

            PointF pfNewCenter = new PointF();
            double dReliability = 0.0;

            retParam = new stCalibrationParam();
            retParam.dD = d;
            retParam.iN = this.N;
            retParam.dHorizontal = dHorizontal;
            retParam.dVertical = dVertical;
            retParam.ulImgWidth = (ulong)lImgWidth;
            retParam.ulImgHeight = (ulong)lImgHeight;
            // 1. 偏角 Δθ の算出 //
            string strLogData = "";
            // AverageL runs only when AverageDeltaTheta succeeds, and AverageDeltaTheta also
            // writes a radius and angle into every enabled survey entry. Returns false when no
            // survey point is enabled, or when RefineCenter or RefineRadius finds no usable entry.
            if (AverageDeltaTheta(ref dAveTheta) && AverageL(dAveTheta, ref dAveL))
            {
                strLogData = "DeltaTheta=" + dAveTheta.ToString() + "\tL=" + dAveL.ToString();
                System.Console.WriteLine(strLogData);

                // Pixel distance converted back to Distance units. Example: 1000 px with PxDist 2
                // gives 2000.
                dDist = dAveL * this.PxDist;

                dRTilts = dAveL;

                strLogData = "L=" + (dDist / Math.Pow(10, 7)).ToString() + "mm";
                System.Console.WriteLine(strLogData);

                // 4(3)  距離Lより求めたピクセルLを使用し、
                //  傾斜なしのデバイ環の半径R'を求める。 //
                dRadius = dRTilts * Math.Tan(this.TwoTheta);

                // Order matters here: the new Distance feeds SetDefRadius, and both feed SetTilts.
                // SetTilts rebuilds the theory points that RefineCenter checks and the CLS_SLOPE
                // that RefineRadius needs.
                this.Distance = dDist;
                this.SetDefRadius();
                this. SetTilts(dHorizontal, dVertical);

                if (RefineCenter(ref pfNewCenter, ref dReliability))
                {
                    if (refineFlg.bCenter)
                    {
                        // 2. 検出器中心座標 ex, ey の算出 //
                        retParam.pfCenter = new PointF(pfNewCenter.X, pfNewCenter.Y);
                    }

                    // Theory positions are not regenerated for the new center. The loop below only
                    // recomputes their radius and angle about it.
                    this.Center = new PointF(pfNewCenter.X, pfNewCenter.Y);

                    retParam.dReliability = dReliability;

                    // Radii here are measured from the new Center, and each angle is atan of the
                    // radius times PxDist over Distance.
                    for (int i = 0; i < this.m_arrSurvey.Length; i++)
                    {
                        double _dDist = 0.0;
                        double _dTheta = 0.0;

                        stCalibrationPoint cSurvey = this.m_arrSurvey[i];
                        if (cSurvey.bEnable)
                        {
                            _dDist = clsSettingUtil.getDistance2Point(this.Center, cSurvey.pfPos);
                            _dTheta = Math.Atan((_dDist * this.PxDist) / this.Distance);

                            cSurvey.dTwoTheta = _dTheta;
                            cSurvey.dDistance = _dDist;

                            SetSurveyData(i, cSurvey);
                        }

                        stCalibrationPoint cTheory = this.m_arrTheory[i];
                        if (cTheory.bEnable)
                        {
                            _dDist = clsSettingUtil.getDistance2Point(this.Center, cTheory.pfPos);
                            _dTheta = Math.Atan((_dDist * this.PxDist) / this.Distance);

                            cTheory.dTwoTheta = _dTheta;
                            cTheory.dDistance = _dDist;

                            SetTheoryData(i, cTheory);
                        }
                    }

                    // 5 倍率と波長の確定
                    if (RefineRadius(ref dRadius))
                    {
                        // The wavelength flag takes priority when both flags are set. Distance is
                        // reported in millimetres.
                        if (refineFlg.bWaveLength)
                        {
                            retParam.dWaveLength = RefineWavelength(this.Wavelength, this.Distance,
                                dRadius);
                            retParam.dDistance = this.Distance / Math.Pow(10, 7);
                        }
                        else if (refineFlg.bDistance)
                        {
                            retParam.dDistance = RefineDistance(this.Wavelength, this.Distance,
                                dRadius);
                            retParam.dWaveLength = this.Wavelength;
                        }
                        bReturn = true;
                    }
                }
                // Also set when RefineCenter fails, in which case RefineCenter has set
                // dReliability to 0.
                retParam.dReliability = dReliability;
            }

            return bReturn;
        }

        /// <summary>
        /// Dispersion measured about the current Center.
        /// </summary>
        public double GetCircleCenterDispersion()
        {
            double dValue = GetCirclePosDispersion(this.Center);

            return dValue;
        }

        /// <summary>
        /// Measures the spread of the ring fit around pfPos. For each entry with both points
        /// enabled, it squares the difference between the survey and theory distances from pfPos,
        /// then returns the variance of those squares. Example: five squares of 1 and five of 9
        /// have mean 5, each deviates by 4, and the result is 16.
        /// </summary>
        public double GetCirclePosDispersion(PointF pfPos)
        {
            double dReturn = -1;

            double dAve = -1;
            double dTotalDist = 0;
            double dValue = 0;
            double[] arrValue = new double[this.Count];
            int iCount = 0;

            double dPosS = 0.0;
            double dPosT = 0.0;

            for (int i = 0; i < this.Count; i++)
            {
                if (this.m_arrSurvey[i].bEnable && this.m_arrTheory[i].bEnable)
                {
                    dPosS = clsSettingUtil.getDistance2Point(pfPos, this.m_arrSurvey[i].pfPos);
                    dPosT = clsSettingUtil.getDistance2Point(pfPos, this.m_arrTheory[i].pfPos);

                    dValue = dPosS - dPosT;

                    double dSquaredValue = Math.Pow(dValue, 2.0);
                    dTotalDist = dTotalDist + dSquaredValue;

                    arrValue[i] = dSquaredValue;
                    iCount++;
                }
            }


            // The mean is taken only when at least 10 entries qualify. Otherwise dAve stays -1 and
            // the method returns -1.
            if(iCount > 0 && iCount >= 10)
            {
                dAve = dTotalDist / iCount;
            }

            if (dAve >= 0)
            {
                dTotalDist = 0;
                iCount = 0;
                for (int i = 0; i < this.Count; i++)
                {
                    // The second pass selects entries by a stored square above 0. A qualifying
                    // entry whose square is exactly 0 therefore counts in the mean but is left out
                    // here, as are disabled entries, which keep 0.
                    if (arrValue[i] > 0)
                    {
                        dValue = arrValue[i] - dAve;

                        double dSquaredValue = Math.Pow(dValue, 2.0);
                        dTotalDist = dTotalDist + dSquaredValue;
                        iCount++;
                    }
                }

                if (iCount > 0)
                {
                    dReturn = dTotalDist / iCount;
                }
            }

            return dReturn;
        }

        /// <summary>
        /// Counts entries whose survey and theory points are both enabled, the same test the
        /// dispersion and radius steps use.
        /// </summary>
        public int GetEnableDataNum()
        {
            int dReturn = 0;

            for (int i = 0; i < this.Count; i++)
            {
                if(this.m_arrSurvey[i].bEnable && this.m_arrTheory[i].bEnable)
                {
                    dReturn++;
                }
            }

            return dReturn;
        }

        /// <summary>
        /// Loads a parameter set and rebuilds the ring. dDistance arrives in mm and is stored times
        /// 10^7. Example: 100 mm becomes 1e9. SetTwoTheta and SetDefRadius run before SetTilts, so
        /// the theory ring uses the new 2 theta and DefRadius.
        /// </summary>
        public void CreateTheoryCircle(stCalibrationParam stCondition)
        {
            this.Center = new PointF(stCondition.pfCenter.X, stCondition.pfCenter.Y);
            this.Distance = stCondition.dDistance * Math.Pow(10, 7);
            this.Wavelength = stCondition.dWaveLength;

            this.SetTwoTheta();
            this.SetDefRadius();
            // SetTilts regenerates the points only when the pixel sizes and the new DefRadius are
            // not NaN.
            this.SetTilts(stCondition.dHorizontal, stCondition.dVertical);
        }

        /// <summary>
        /// Searches for better tilts for the whole ring, starting from the given pair. It first
        /// rebuilds the theory ring for the input tilts and refreshes each survey entry: enabled
        /// entries get their pixel radius from Center and their angle, and disabled entries are
        /// replaced by an entry that keeps only bEnable and dAngle. AdjustTilts then returns the
        /// best pair through the ref arguments. Each candidate evaluation rewrites the theory ring,
        /// so the method ends with SetTilts on the input tilts, and the object reflects the input
        /// pair rather than the result.
        /// </summary>
        public void RefineTiltsOne(long lImgWidth, long lImgHeight,
            double dInHorizontal, double dInVertical,
            ref double retHorizontal, ref double retVertical)
        {
            retHorizontal = dInHorizontal;
            retVertical = dInVertical;

            double dHTilts = dInHorizontal;
            double dVTilts = dInVertical;

            string strLog = "";

            this.SetTilts(dHTilts, dVTilts);

            for (int i = 0; i < this.Count; i++)
            {
                stCalibrationPoint stSurvey = new stCalibrationPoint();
                stSurvey.bEnable = this.m_arrSurvey[i].bEnable;
                stSurvey.dAngle = this.m_arrSurvey[i].dAngle;

                if (stSurvey.bEnable)
                {
                    stSurvey.pfPos = new PointF(
                        this.m_arrSurvey[i].pfPos.X,
                        this.m_arrSurvey[i].pfPos.Y
                        );

                    stSurvey.dDistance = clsSettingUtil.getDistance2Point(
                        this.Center, this.m_arrSurvey[i].pfPos);

                    double dist = stSurvey.dDistance;
                    // The same angle as atan(radius * PxDist / Distance), written as the radius
                    // over the distance in pixels.
                    stSurvey.dTwoTheta = Math.Atan((double)dist / ((double)(this.Distance) / (double)(this.PxDist)));
                    stSurvey.dValue = this.m_arrSurvey[i].dValue;
                }
                this.SetSurveyData(i, stSurvey);
            }

            this.AdjustTilts(dHTilts, dVTilts, lImgWidth, lImgHeight, 
                ref retHorizontal, ref retVertical);

            strLog = "Tilts [" + this.D.ToString() + "] IN H=" + dHTilts.ToString() +
                " V=" + dVTilts.ToString() +
                " OUT H=" + retHorizontal.ToString() +
                " V=" + retVertical.ToString();

            System.Console.WriteLine(strLog);

            this.SetTilts(dHTilts, dVTilts);
        }

        /// <summary>
        /// Pattern search over tilt pairs in degrees. Each round evaluates the current pair (slot
        /// 0) and eight neighbours: slots 1 and 2 move V by +c and -c; slots 3 to 5 move H by +s
        /// with V unchanged, +c and -c; slots 6 to 8 do the same with H - s. The cost is
        /// GetSubTotalTheorySurveyAll, and every evaluation calls SetTilts, so the theory ring ends
        /// at the last candidate tried. Steps start at 1 and shrink to 10^-iCount whenever no
        /// neighbour improves: 1, 0.1, 0.01 and so on.
        /// </summary>
        private void AdjustTilts(double dInHorizontal, double dInVertical, long lImgWidth, long lImgHeight,
            ref double retHorizontal, ref double retVertical)
        {
            retHorizontal = dInHorizontal;
            retVertical = dInVertical;

            // -1 marks a slot with no score, which the minimum search skips.
            double[] dSub = new double[] { -1, -1, -1, -1, -1, -1, -1, -1, -1 };

            double dStep = 1.0;
            double dCycle = 1.0;
            bool bWhile = true;

            int iCount = 0;
            int iCycleCount = 5;

            string strLog = "";
            double dSmallSubAll = double.NaN;

            double[] dHTilts = new double[dSub.Length];
            double[] dVTilts = new double[dSub.Length];
            double dEditHTilt = dInHorizontal;
            double dEditVTilt = dInVertical;

            // Cost of the starting pair. dSub[0] is recomputed only in the reset branch below, so
            // after a move it still holds an older cost.
            dSub[0] = GetSubTotalTheorySurveyAll(dInHorizontal, dInVertical, lImgWidth, lImgHeight);
            dSmallSubAll = dSub[0];

            dHTilts[0] = dEditHTilt;
            dHTilts[1] = dEditHTilt;
            dHTilts[2] = dEditHTilt;
            dHTilts[3] = dEditHTilt;
            dHTilts[4] = dEditHTilt;
            dHTilts[5] = dEditHTilt;
            dHTilts[6] = dEditHTilt;
            dHTilts[7] = dEditHTilt;
            dHTilts[8] = dEditHTilt;
            dVTilts[0] = dEditVTilt;
            dVTilts[1] = dEditVTilt;
            dVTilts[2] = dEditVTilt;
            dVTilts[3] = dEditVTilt;
            dVTilts[4] = dEditVTilt;
            dVTilts[5] = dEditVTilt;
            dVTilts[6] = dEditVTilt;
            dVTilts[7] = dEditVTilt;
            dVTilts[8] = dEditVTilt;

            while (bWhile)
            {
                for (int k = 1; k < dSub.Length; k++)
                {
                    dHTilts[k] = dEditHTilt;
                    dVTilts[k] = dEditVTilt;
                }
                dHTilts[3] = dHTilts[3] + dStep;
                dHTilts[4] = dHTilts[4] + dStep;
                dHTilts[5] = dHTilts[5] + dStep;
                dHTilts[6] = dHTilts[6] - dStep;
                dHTilts[7] = dHTilts[7] - dStep;
                dHTilts[8] = dHTilts[8] - dStep;
                dVTilts[1] = dVTilts[1] + dCycle;
                dVTilts[2] = dVTilts[2] - dCycle;
                dVTilts[4] = dVTilts[4] + dCycle;
                dVTilts[5] = dVTilts[5] - dCycle;
                dVTilts[7] = dVTilts[7] + dCycle;
                dVTilts[8] = dVTilts[8] - dCycle;

                dSub[1] = GetSubTotalTheorySurveyAll(
                    dHTilts[1], dVTilts[1], lImgWidth, lImgHeight);
                dSub[2] = GetSubTotalTheorySurveyAll(
                    dHTilts[2], dVTilts[2], lImgWidth, lImgHeight);
                dSub[3] = GetSubTotalTheorySurveyAll(
                    dHTilts[3], dVTilts[3], lImgWidth, lImgHeight);
                dSub[4] = GetSubTotalTheorySurveyAll(
                    dHTilts[4], dVTilts[4], lImgWidth, lImgHeight);
                dSub[5] = GetSubTotalTheorySurveyAll(
                    dHTilts[5], dVTilts[5], lImgWidth, lImgHeight);
                dSub[6] = GetSubTotalTheorySurveyAll(
                    dHTilts[6], dVTilts[6], lImgWidth, lImgHeight);
                dSub[7] = GetSubTotalTheorySurveyAll(
                    dHTilts[7], dVTilts[7], lImgWidth, lImgHeight);
                dSub[8] = GetSubTotalTheorySurveyAll(
                    dHTilts[8], dVTilts[8], lImgWidth, lImgHeight);

                // Index of the lowest cost, ignoring -1. On ties the lowest index wins, so slot 0
                // is preferred over an equal neighbour.
                int iSubIdx = GetIndexSmallestArrayValue(dSub);

                if (iSubIdx > 0 && iSubIdx < dSub.Length)
                {
                    // The search moves only on a strict improvement over the best cost seen so
                    // far.
                    if (dSmallSubAll > dSub[iSubIdx])
                    {
                        dSmallSubAll = dSub[iSubIdx];
                        retHorizontal = dHTilts[iSubIdx];
                        retVertical = dVTilts[iSubIdx];

                        dEditHTilt = dHTilts[iSubIdx];
                        dEditVTilt = dVTilts[iSubIdx];

                        dHTilts[0] = dEditHTilt;
                        dHTilts[1] = dEditHTilt;
                        dHTilts[2] = dEditHTilt;
                        dHTilts[3] = dEditHTilt;
                        dHTilts[4] = dEditHTilt;
                        dHTilts[5] = dEditHTilt;
                        dHTilts[6] = dEditHTilt;
                        dHTilts[7] = dEditHTilt;
                        dHTilts[8] = dEditHTilt;
                        dVTilts[0] = dEditVTilt;
                        dVTilts[1] = dEditVTilt;
                        dVTilts[2] = dEditVTilt;
                        dVTilts[3] = dEditVTilt;
                        dVTilts[4] = dEditVTilt;
                        dVTilts[5] = dEditVTilt;
                        dVTilts[6] = dEditVTilt;
                        dVTilts[7] = dEditVTilt;
                        dVTilts[8] = dEditVTilt;
                    }
                    else
                    {
                        // The best neighbour did not improve. If the search has moved since
                        // dSub[0] was computed, it re-centers on the best pair and refreshes
                        // dSub[0] so the next round compares against it, then narrows the step.
                        if (dSmallSubAll != dSub[0])
                        {
                            dEditHTilt = retHorizontal;
                            dEditVTilt = retVertical;

                            dSub[0] = GetSubTotalTheorySurveyAll(
                                dEditHTilt, dEditVTilt, lImgWidth, lImgHeight);

                            dSmallSubAll = dSub[0];

                            dHTilts[0] = dEditHTilt;
                            dHTilts[1] = dEditHTilt;
                            dHTilts[2] = dEditHTilt;
                            dHTilts[3] = dEditHTilt;
                            dHTilts[4] = dEditHTilt;
                            dHTilts[5] = dEditHTilt;
                            dHTilts[6] = dEditHTilt;
                            dHTilts[7] = dEditHTilt;
                            dHTilts[8] = dEditHTilt;
                            dVTilts[0] = dEditVTilt;
                            dVTilts[1] = dEditVTilt;
                            dVTilts[2] = dEditVTilt;
                            dVTilts[3] = dEditVTilt;
                            dVTilts[4] = dEditVTilt;
                            dVTilts[5] = dEditVTilt;
                            dVTilts[6] = dEditVTilt;
                            dVTilts[7] = dEditVTilt;
                            dVTilts[8] = dEditVTilt;
                        }

                        iCount++;

                        // In this branch the search stops when iCount reaches 5, so the smallest
                        // step tried here is 10^-4. The slot-0 branch below allows one more round,
                        // down to 10^-5.
                        if (iCount >= iCycleCount)
                        {
                            bWhile = false;
                        }
                        else
                        {
                            dStep = Math.Pow(10, (-1 * iCount));
                            dCycle = Math.Pow(10, (-1 * iCount));
                        }
                    }
                }
                else if (iSubIdx == 0)
                {
                    // Slot 0 has the lowest cost, so no neighbour beats it and only the step
                    // shrinks.
                    iCount++;

                    if (iCount > iCycleCount)
                    {
                        bWhile = false;
                    }
                    else
                    {
                        dStep = Math.Pow(10, (-1 * iCount));
                        dCycle = Math.Pow(10, (-1 * iCount));
                    }
                }
                else if (iSubIdx < 0)
                {
                    // GetIndexSmallestArrayValue returns -1 only when every slot holds -1.
                    bWhile = false;
                }
            }

            strLog = "In H=" + dInHorizontal.ToString() + " V=" + dInVertical.ToString();
            strLog = strLog + " Out H=" + retHorizontal.ToString() + " V=" + retVertical.ToString();

            System.Console.WriteLine(strLog);
        }

        /// <summary>
        /// Runs the same pattern search as AdjustTilts, with three differences: the cost is
        /// GetSubTheorySurvey for the single entry iIndex, the first step is 5, and up to 10
        /// narrowing rounds run. The step drops straight from 5 to 0.1, because later steps are
        /// 10^-iCount. Candidates where either point is disabled or off-image score -1 and are
        /// ignored. The theory ring is left at the last candidate tried.
        /// </summary>
        public bool AdjustTiltsPoint(double dInHorizontal, double dInVertical, int iIndex,
            ref double retHorizontal, ref double retVertical)
        {
            bool bReturn = false;

            retHorizontal = dInHorizontal;
            retVertical = dInVertical;

            double[] dSub = new double[] { -1, -1, -1, -1, -1, -1, -1, -1, -1 };

            double dStep = 5;
            double dCycle = 5;
            bool bWhile = true;

            int iCount = 0;
            int iCycleCount = 10;

            string strLog = "";
            double dSmallSubAll = double.NaN;

            double[] dHTilts = new double[dSub.Length];
            double[] dVTilts = new double[dSub.Length];
            double dEditHTilt = dInHorizontal;
            double dEditVTilt = dInVertical;

            // Everything below runs only when the starting pair can be scored. Otherwise false is
            // returned and the outputs equal the inputs.
            if (GetSubTheorySurvey(dInHorizontal, dInVertical, iIndex, ref dSub[0]))
            {
                dSmallSubAll = dSub[0];

                dHTilts[0] = dEditHTilt;
                dHTilts[1] = dEditHTilt;
                dHTilts[2] = dEditHTilt;
                dHTilts[3] = dEditHTilt;
                dHTilts[4] = dEditHTilt;
                dHTilts[5] = dEditHTilt;
                dHTilts[6] = dEditHTilt;
                dHTilts[7] = dEditHTilt;
                dHTilts[8] = dEditHTilt;
                dVTilts[0] = dEditVTilt;
                dVTilts[1] = dEditVTilt;
                dVTilts[2] = dEditVTilt;
                dVTilts[3] = dEditVTilt;
                dVTilts[4] = dEditVTilt;
                dVTilts[5] = dEditVTilt;
                dVTilts[6] = dEditVTilt;
                dVTilts[7] = dEditVTilt;
                dVTilts[8] = dEditVTilt;


                while (bWhile)
                {
                    for (int k = 1; k < dSub.Length; k++)
                    {
                        dHTilts[k] = dEditHTilt;
                        dVTilts[k] = dEditVTilt;
                    }
                    dHTilts[3] = dHTilts[3] + dStep;
                    dHTilts[4] = dHTilts[4] + dStep;
                    dHTilts[5] = dHTilts[5] + dStep;
                    dHTilts[6] = dHTilts[6] - dStep;
                    dHTilts[7] = dHTilts[7] - dStep;
                    dHTilts[8] = dHTilts[8] - dStep;
                    dVTilts[1] = dVTilts[1] + dCycle;
                    dVTilts[2] = dVTilts[2] - dCycle;
                    dVTilts[4] = dVTilts[4] + dCycle;
                    dVTilts[5] = dVTilts[5] - dCycle;
                    dVTilts[7] = dVTilts[7] + dCycle;
                    dVTilts[8] = dVTilts[8] - dCycle;

                    GetSubTheorySurvey(dHTilts[1],dVTilts[1],
                        iIndex, ref dSub[1] );
                    GetSubTheorySurvey(dHTilts[2], dVTilts[2],
                        iIndex, ref dSub[2] );
                    GetSubTheorySurvey(dHTilts[3], dVTilts[3],
                        iIndex, ref dSub[3] );
                    GetSubTheorySurvey(dHTilts[4], dVTilts[4],
                        iIndex, ref dSub[4] );
                    GetSubTheorySurvey(dHTilts[5], dVTilts[5],
                        iIndex, ref dSub[5] );
                    GetSubTheorySurvey(dHTilts[6], dVTilts[6],
                        iIndex, ref dSub[6] );
                    GetSubTheorySurvey(dHTilts[7], dVTilts[7],
                        iIndex, ref dSub[7] );
                    GetSubTheorySurvey(dHTilts[8], dVTilts[8],
                        iIndex, ref dSub[8] );

                    int iSubIdx = GetIndexSmallestArrayValue(dSub);

                    if (iSubIdx > 0 && iSubIdx < dSub.Length)
                    {
                        if (dSmallSubAll > dSub[iSubIdx])
                        {
                            dSmallSubAll = dSub[iSubIdx];
                            retHorizontal = dHTilts[iSubIdx];
                            retVertical = dVTilts[iSubIdx];

                            dEditHTilt = dHTilts[iSubIdx];
                            dEditVTilt = dVTilts[iSubIdx];

                            dHTilts[0] = dEditHTilt;
                            dHTilts[1] = dEditHTilt;
                            dHTilts[2] = dEditHTilt;
                            dHTilts[3] = dEditHTilt;
                            dHTilts[4] = dEditHTilt;
                            dHTilts[5] = dEditHTilt;
                            dHTilts[6] = dEditHTilt;
                            dHTilts[7] = dEditHTilt;
                            dHTilts[8] = dEditHTilt;
                            dVTilts[0] = dEditVTilt;
                            dVTilts[1] = dEditVTilt;
                            dVTilts[2] = dEditVTilt;
                            dVTilts[3] = dEditVTilt;
                            dVTilts[4] = dEditVTilt;
                            dVTilts[5] = dEditVTilt;
                            dVTilts[6] = dEditVTilt;
                            dVTilts[7] = dEditVTilt;
                            dVTilts[8] = dEditVTilt;
                        }
                        else
                        {
                            // Same reset as in AdjustTilts: re-center on the best pair and refresh
                            // slot 0 before narrowing the step.
                            if (dSmallSubAll != dSub[0])
                            {
                                dEditHTilt = retHorizontal;
                                dEditVTilt = retVertical;

                                GetSubTheorySurvey(dEditHTilt, dEditVTilt,
                                    iIndex, ref dSub[0]);

                                dSmallSubAll = dSub[0];

                                dHTilts[0] = dEditHTilt;
                                dHTilts[1] = dEditHTilt;
                                dHTilts[2] = dEditHTilt;
                                dHTilts[3] = dEditHTilt;
                                dHTilts[4] = dEditHTilt;
                                dHTilts[5] = dEditHTilt;
                                dHTilts[6] = dEditHTilt;
                                dHTilts[7] = dEditHTilt;
                                dHTilts[8] = dEditHTilt;
                                dVTilts[0] = dEditVTilt;
                                dVTilts[1] = dEditVTilt;
                                dVTilts[2] = dEditVTilt;
                                dVTilts[3] = dEditVTilt;
                                dVTilts[4] = dEditVTilt;
                                dVTilts[5] = dEditVTilt;
                                dVTilts[6] = dEditVTilt;
                                dVTilts[7] = dEditVTilt;
                                dVTilts[8] = dEditVTilt;
                            }

                            iCount++;

                            // At most ten narrowing rounds run in this branch, and the slot-0
                            // branch allows one more.
                            if (iCount >= iCycleCount)
                            {
                                bWhile = false;
                            }
                            else
                            {
                                dStep = Math.Pow(10, (-1 * iCount));
                                dCycle = Math.Pow(10, (-1 * iCount));
                            }
                        }
                    }
                    else if (iSubIdx == 0)
                    {
                        iCount++;

                        if (iCount > iCycleCount)
                        {
                            bWhile = false;
                        }
                        else
                        {
                            dStep = Math.Pow(10, (-1 * iCount));
                            dCycle = Math.Pow(10, (-1 * iCount));
                        }
                    }
                    else if (iSubIdx < 0)
                    {
                        bWhile = false;
                    }
                }

                bReturn = true;
            }

            strLog = "[" + iIndex.ToString() + ":" + this.N.ToString() +
                "] Return=" + bReturn.ToString();
            strLog = strLog + " In H=" + dInHorizontal.ToString() + " V=" + dInVertical.ToString();
            strLog = strLog + " Out H=" + retHorizontal.ToString() + " V=" + retVertical.ToString();

            System.Console.WriteLine(strLog);

            return bReturn;
        }

        /// <summary>
        /// Scores entry iIndex under the nine tilt pairs that cTilts returns for indices 0 to 8,
        /// one slot each. dTilts receives the horizontal tilt and dSub the vertical one. Slots stay
        /// -1 for pairs that cannot be scored, and all nine stay -1 when pair 0 fails. Each score
        /// calls SetTilts, so the theory ring ends at the last pair tried.
        /// </summary>
        public double[] GetSubtractFrontBackTilts(int iIndex, clsFrontBackTilts cTilts)
        {
            double[] dReturn = new double[]{ -1, -1, -1, -1, -1, -1, -1, -1, -1 };
            double dTilts = 0;
            double dSub = 0;

            cTilts.GetHorizontal(0, ref dTilts);
            cTilts.GetVertical(0, ref dSub);

            if (GetSubTheorySurvey(dTilts, dSub, iIndex, ref dReturn[0]))
            {
                cTilts.GetHorizontal(1, ref dTilts);
                cTilts.GetVertical(1, ref dSub);
                GetSubTheorySurvey(dTilts, dSub, iIndex, ref dReturn[1]);

                cTilts.GetHorizontal(2, ref dTilts);
                cTilts.GetVertical(2, ref dSub);
                GetSubTheorySurvey(dTilts, dSub, iIndex, ref dReturn[2]);

                cTilts.GetHorizontal(3, ref dTilts);
                cTilts.GetVertical(3, ref dSub);
                GetSubTheorySurvey(dTilts, dSub, iIndex, ref dReturn[3]);

                cTilts.GetHorizontal(4, ref dTilts);
                cTilts.GetVertical(4, ref dSub);
                GetSubTheorySurvey(dTilts, dSub, iIndex, ref dReturn[4]);

                cTilts.GetHorizontal(5, ref dTilts);
                cTilts.GetVertical(5, ref dSub);
                GetSubTheorySurvey(dTilts, dSub, iIndex, ref dReturn[5]);

                cTilts.GetHorizontal(6, ref dTilts);
                cTilts.GetVertical(6, ref dSub);
                GetSubTheorySurvey(dTilts, dSub, iIndex, ref dReturn[6]);

                cTilts.GetHorizontal(7, ref dTilts);
                cTilts.GetVertical(7, ref dSub);
                GetSubTheorySurvey(dTilts, dSub, iIndex, ref dReturn[7]);

                cTilts.GetHorizontal(8, ref dTilts);
                cTilts.GetVertical(8, ref dSub);
                GetSubTheorySurvey(dTilts, dSub, iIndex, ref dReturn[8]);
            }

            return dReturn;
        }

        /// <summary>
        /// Rebuilds the theory ring for the candidate tilts, then scores entry iIndex as the
        /// squared difference between the survey and theory distances from Center. Example: 505 and
        /// 500 pixels give 25. Both points must be enabled and inside [0, ImgWidth) x [0,
        /// ImgHeight). Otherwise retSub is -1 and false is returned, which the -1-skipping minimum
        /// search relies on.
        /// </summary>
        private bool GetSubTheorySurvey(double dHorizontal, double dVertical, int iIndex, ref double retSub)
        {
            retSub = -1;
            bool bReturn = false;

            double dDistSurvey = 0.0;
            double dDistTheory = 0.0;
            
            this.SetTilts(dHorizontal, dVertical);
            stCalibrationPoint cPtSurvey = this.GetPointData(iIndex, true);
            stCalibrationPoint cPtTheory = this.GetPointData(iIndex, false);

            if (cPtTheory.bEnable &&
               cPtTheory.pfPos.X >= 0 && cPtTheory.pfPos.X < this.ImgWidth &&
               cPtTheory.pfPos.Y >= 0 && cPtTheory.pfPos.Y < this.ImgHeight &&
               cPtSurvey.bEnable &&
               cPtSurvey.pfPos.X >= 0 && cPtSurvey.pfPos.X < this.ImgWidth &&
               cPtSurvey.pfPos.Y >= 0 && cPtSurvey.pfPos.Y < this.ImgHeight)
            {
                dDistTheory = clsSettingUtil.getDistance2Point(this.Center, cPtTheory.pfPos);
                dDistSurvey = clsSettingUtil.getDistance2Point(this.Center, cPtSurvey.pfPos);

                retSub = Math.Pow((dDistSurvey - dDistTheory), 2.0);
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Computes the whole-ring cost for one tilt pair. It rebuilds the theory ring, then
        /// collects the squared distance between paired survey and theory points for entries with
        /// both points enabled and the theory point inside the given image size. It returns the
        /// variance of those squares rather than their mean. Example: squares 1 and 9 have mean 5
        /// and variance 16. Pairs that are all the same distance apart therefore cost 0. Returns 0
        /// when no entry qualifies.
        /// </summary>
        private double GetSubTotalTheorySurveyAll(double dInHorizontal, double dInVertical, long lImgWidth, long lImgHeight)
        {
            double dReturn = 0;
            double dTotaldist = 0;
            double dAve = 0;
            double dDist = 0;
            double dSquareDist = 0;

            List<double> arrSub = new List<double>();
            arrSub.Clear();

            this.SetTilts(dInHorizontal, dInVertical);

            for (int i = 0; i < this.m_arrTheory.Length; i++)
            {
                if (this.m_arrSurvey[i].bEnable && this.m_arrTheory[i].bEnable &&
                   this.m_arrTheory[i].pfPos.X >= 0 && this.m_arrTheory[i].pfPos.X < lImgWidth &&
                   this.m_arrTheory[i].pfPos.Y >= 0 && this.m_arrTheory[i].pfPos.Y < lImgHeight)
                {
                    dDist = clsSettingUtil.getDistance2Point(
                        this.m_arrSurvey[i].pfPos, this.m_arrTheory[i].pfPos);
                    dSquareDist = Math.Pow(dDist, 2.0);
                    dTotaldist = dTotaldist + dSquareDist;
                    arrSub.Add(dSquareDist);
                }
            }

            if (arrSub.Count > 0)
            {
                dAve = dTotaldist / arrSub.Count;
            }

            dTotaldist = 0;
            for (int i = 0; i < arrSub.Count; i++)
            {
                dDist = arrSub[i] - dAve;
                dSquareDist = Math.Pow(dDist, 2.0);
                dTotaldist = dTotaldist + dSquareDist;
            }

            if (arrSub.Count > 0)
            {
                dReturn = dTotaldist / arrSub.Count;
            }

            return dReturn;
        }

        /// <summary>
        /// Finds the smallest value other than -1 in a sorted copy, then returns its first index in
        /// the original array. Example: {-1, 3, 2, 2} sorts to {-1, 2, 2, 3}, so 2 is found and
        /// index 2 is returned. Returns -1 when every value is -1.
        /// </summary>
        private int GetIndexSmallestArrayValue(double[] dBefore)
        {
            int iReturn = -1;

            double[] dWork = new double[dBefore.Length];
            Array.Copy(dBefore, dWork, dBefore.Length);
            Array.Sort(dWork);

            double dFind = -1;
            for (int i = 0; i < dWork.Length; i++)
            {
                if (dWork[i] != -1)
                {
                    dFind = dWork[i];
                    break;
                }
            }

            if (dFind != -1)
            {
                int idxOrg = Array.IndexOf(dBefore, dFind);

                if (idxOrg >= 0)
                {
                    iReturn = idxOrg;
                }
            }

            return iReturn;
        }

        /// <summary>
        /// Builds a text report for this ring. It starts with a header holding N, D and sState,
        /// then the center, Distance converted to millimetres, the wavelength and the tilts, then
        /// one tab-separated row per entry with both points enabled. Rows are numbered by output
        /// order, not by array index, and the last column is the survey radius minus the theory
        /// radius from Center. Any exception is printed to the console, and the lines built so far
        /// are returned.
        /// </summary>
        public List<string> DebugLogDifferencePosition(string sState)
        {
            List<string> arrReturn = new List<string>();
            arrReturn.Clear();

            string strLog = "";

            try
            {
                strLog = "################################################################################";
                arrReturn.Add(strLog);
                strLog = "[" + this.N.ToString() + "(D=" + this.D.ToString("0.0####") + ")] " + sState;
                arrReturn.Add(strLog);

                strLog = "Center: X=" + this.Center.X.ToString() + ", Y=" + this.Center.Y.ToString() + " [px]";

                arrReturn.Add(strLog);
                double dLenMm = this.Distance / Math.Pow(10, 7);
                strLog = "Distance=" + dLenMm.ToString("0.0####") + "[mm] Wavelength=" + this.Wavelength.ToString("0.0####") + "[A]";

                arrReturn.Add(strLog);

                strLog = "Tilts: H=" + this.Horizontal.ToString("0.0####") + ", V="
                    + this.Vertical.ToString("0.0####") + " [degree]";

                arrReturn.Add(strLog);

                strLog = "No\tAngle\tTheory_X\tTheory_Y\tSurvey_X\tSurvey_Y\tDistance";

                arrReturn.Add(strLog);

                int iIdxCount = 0;

                for (int i = 0; i < this.Count; i++)
                {
                    if (this.m_arrSurvey[i].bEnable && this.m_arrTheory[i].bEnable)
                    {
                        double dDistSurvey = clsSettingUtil.getDistance2Point(this.Center, this.m_arrSurvey[i].pfPos);
                        double dDistTheory = clsSettingUtil.getDistance2Point(this.Center, this.m_arrTheory[i].pfPos);

                        double dSubDist = dDistSurvey - dDistTheory;

                        strLog = iIdxCount.ToString() + "\t";
                        strLog = strLog + this.m_arrSurvey[i].dAngle.ToString() + "\t";
                        strLog = strLog + this.m_arrTheory[i].pfPos.X.ToString() + "\t" +
                                            this.m_arrTheory[i].pfPos.Y.ToString() + "\t";
                        strLog = strLog + this.m_arrSurvey[i].pfPos.X.ToString() + "\t" +
                                            this.m_arrSurvey[i].pfPos.Y.ToString() + "\t";
                        strLog = strLog + dSubDist.ToString();

                        arrReturn.Add(strLog);

                        iIdxCount++;
                    }
                }

                strLog = "################################################################################";
                arrReturn.Add(strLog);
                arrReturn.Add("");
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Err: DebugLogDifferencePosition --- " + e.Message);
            }

            return arrReturn;
        }
    }
}
