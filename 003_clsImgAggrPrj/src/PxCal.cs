/*
 * Refines a pair of horizontal and vertical tilt values against a set of calibration circles, and
 * holds the clonable records around that work. clsCalibrationTotal keeps the shared parameters and
 * the circle list. RefineTiltsTotal pushes the parameters into every circle through
 * SetCircleParamAll, runs AdjustTiltsPoints once per survey point index and averages the results
 * that succeeded. AdjustTiltsPoints is a 3x3 pattern search: clsFrontBackTilts lays out nine
 * candidate tilt pairs around a base, each usable circle scores all nine, and GetIndexSmallerSub
 * averages the scores and picks the lowest. The step then moves the base or shrinks until the loop
 * count runs out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace clsImgAggrPrj
{
    /// <summary>
    /// Two lists of cycle records. Clone and Clear act on both lists together.
    /// </summary>
    public class clsCalibrationData : ICloneable
    {
        /// <summary>
        /// The clone gets new list objects, so adding or removing entries on one side does not
        /// affect the other. The clsCalibrationCycleInfo objects inside are shared references, so
        /// editing a field of an entry shows up in both.
        /// </summary>
        public clsCalibrationData Clone()
        {
            clsCalibrationData retObj = new clsCalibrationData();

            retObj.arrSurvey = new List<clsCalibrationCycleInfo>(this.arrSurvey);
            retObj.arrTheory = new List<clsCalibrationCycleInfo>(this.arrTheory);

            return retObj;
        }

        object ICloneable.Clone()
        {
            return (object)this.Clone();
        }

        /// <summary>
        /// Empties the existing lists in place, so any code holding a reference to arrSurvey or
        /// arrTheory sees them emptied too.
        /// </summary>
        public void Clear()
        {
            this.arrSurvey.Clear();
            this.arrTheory.Clear();
        }

        public List<clsCalibrationCycleInfo> arrSurvey = new List<clsCalibrationCycleInfo>();
        public List<clsCalibrationCycleInfo> arrTheory = new List<clsCalibrationCycleInfo>();
    }

    /// <summary>
    /// One cycle record. Every field is a value type, so the copy made by Clone is fully
    /// independent of the source.
    /// </summary>
    public class clsCalibrationCycleInfo : ICloneable
    {
        public bool bEnable;
        public double dAngle;
        public PointF pfPos;
        public double dDistance;
        public double dTheta;
        public double dRadius;
        public double dValue;

        public clsCalibrationCycleInfo Clone()
        {
            clsCalibrationCycleInfo retObj = new clsCalibrationCycleInfo();

            retObj.bEnable = this.bEnable;
            retObj.dAngle = this.dAngle;
            retObj.pfPos = new PointF(this.pfPos.X, this.pfPos.Y);
            retObj.dDistance = this.dDistance;
            retObj.dTheta = this.dTheta;
            retObj.dRadius = this.dRadius;
            retObj.dValue = dValue;

            return retObj;
        }

        object ICloneable.Clone()
        {
            return (object)this.Clone();
        }
    }

    /// <summary>
    /// Holds the shared calibration parameters and an ordered list of clsCalibrationCircle objects,
    /// and runs the tilt refinement over that list.
    /// </summary>
    public class clsCalibrationTotal
    {
        private double m_dWavelength;
        private double m_dDistance;
        /// <summary>
        /// The only shown constructor assigns both tilts, so these NaN start values are replaced as
        /// soon as an object is built.
        /// </summary>
        private double m_dHorizontal = double.NaN;
        private double m_dVertical = double.NaN;
        private PointF m_pfCenter = new PointF(0f, 0f);
        private double m_dPxWidth;
        private double m_dPxHeight;
        private List<clsCalibrationCircle> m_arrCircleData;

        public double Wavelength
        {
            get { return m_dWavelength; }
            set { m_dWavelength = value; }
        }

        public double Distance
        {
            get { return m_dDistance; }
            set { m_dDistance = value; }
        }

        public double Horizontal
        {
            get { return m_dHorizontal; }
            set { m_dHorizontal = value; }
        }

        public double Vertical
        {
            get { return m_dVertical; }
            set { m_dVertical = value; }
        }

        public PointF Center
        {
            get { return m_pfCenter; }
            set { m_pfCenter = new PointF(value.X, value.Y); }
        }

        /// <summary>
        /// Average of the pixel width and height; for example 0.1 and 0.2 give 0.15.
        /// </summary>
        public double PxDist
        {
            get
            {
                return (m_dPxWidth + m_dPxHeight) / 2d;
            }
        }

        /// <summary>
        /// The center is stored as a new PointF, and the circle list always starts empty.
        /// </summary>
        public clsCalibrationTotal(double wavelength, double distance, double horizontal, double vertical, PointF center, double pxWidth, double pxHeight)
        {
            m_dWavelength = wavelength;
            m_dDistance = distance;
            m_dHorizontal = horizontal;
            m_dVertical = vertical;
            m_pfCenter = new PointF(center.X, center.Y);
            m_dPxWidth = pxWidth;
            m_dPxHeight = pxHeight;

            m_arrCircleData = new List<clsCalibrationCircle>();
            m_arrCircleData.Clear();
        }

        ~clsCalibrationTotal()
        {
            if (m_arrCircleData != null)
            {
                m_arrCircleData.Clear();
                m_arrCircleData = null;
            }

            GC.Collect();
        }

        public void AddCircleData(clsCalibrationCircle circle)
        {
            m_arrCircleData.Add(circle);
        }

        /// <summary>
        /// The index must be in range [0, Count); the List indexer throws otherwise.
        /// </summary>
        public clsCalibrationCircle GetCircleData(int index)
        {
            return m_arrCircleData[index];
        }

        /// <summary>
        /// Returns null rather than throwing when no circle matches d and n.
        /// </summary>
        public clsCalibrationCircle GetCircleData(double d, int n)
        {
            clsCalibrationCircle retObj = null;

            int iIndex = this.GetCircleIndex(d, n);
            if (iIndex >= 0)
            {
                retObj = this.GetCircleData(iIndex);
            }

            return retObj;
        }

        /// <summary>
        /// Linear scan with exact double equality on D and exact match on N. Returns the first
        /// match, or -1 when nothing matches or the list is empty.
        /// </summary>
        public int GetCircleIndex(double d, int n)
        {
            int iRetIndex = -1;

            for (int i = 0; i < this.m_arrCircleData.Count; i++)
            {
                if (this.m_arrCircleData[i].D == d && this.m_arrCircleData[i].N == n)
                {
                    iRetIndex = i;
                    break;
                }
            }

            return iRetIndex;
        }

        /// <summary>
        /// Removing and then inserting at the same index keeps the circle's position in the list.
        /// The index must be below Count, or RemoveAt throws before anything is inserted.
        /// </summary>
        public void UpdateCircleData(int index, clsCalibrationCircle circle)
        {
            DeleteCircleData(index);
            m_arrCircleData.Insert(index, circle);
        }

        public void DeleteCircleData(int index)
        {
            m_arrCircleData.RemoveAt(index);
        }

        public int CountCircleData()
        {
            return m_arrCircleData.Count;
        }

        /// <summary>
        /// The loop bound is the stored list's Count, not retCircles.Length, so retCircles must
        /// hold at least that many entries. The distance is scaled by 10^7 before it is stored, so
        /// 0.1 becomes 1,000,000. SetTwoTheta and SetDefRadius run after the center, wavelength,
        /// distance and tilts are assigned.
        /// </summary>
        public void SetCircleParamAll(PointF pfCenter, double dWavelength, double dDistance, double dHorizontal, double dVertical, ref clsCalibrationCircle[] retCircles)
        {
            for (int i = 0; i < this.m_arrCircleData.Count; i++)
            {
                retCircles[i].Center = new PointF(pfCenter.X, pfCenter.Y);
                retCircles[i].Wavelength = dWavelength;
                retCircles[i].Distance = dDistance * Math.Pow(10d, 7d);
                retCircles[i].SetTilts(dHorizontal, dVertical);
                retCircles[i].SetTwoTheta();
                retCircles[i].SetDefRadius();
            }
        }

        /// <summary>
        /// Returns true only when at least one survey point index produced a successful tilt.
        /// Otherwise the ref outputs keep the default tilts.
        /// </summary>
        public bool RefineTiltsTotal(PointF pfCenter, double dWavelength, double dDistance, double dDefHorizontal, double dDefVertical, ref double retHorizontal, ref double retVertical)
        {
            bool bEnable = false;
            retHorizontal = dDefHorizontal;
            retVertical = dDefVertical;
            double horizontal = dDefHorizontal;
            double vertical = dDefVertical;
            double dResHori = 0;
            double dResVert = 0;

            string sWrite = "";

            // ToArray copies references, so SetCircleParamAll changes the same circle objects held
            // in m_arrCircleData. The list must not be empty, because cCircles[0] is read. The
            // first circle's Count decides how many point indices are tried.
            clsCalibrationCircle[] cCircles = m_arrCircleData.ToArray();
            stRefTitls[] arrTitls = new stRefTitls[cCircles[0].Count];
            SetCircleParamAll(pfCenter, dWavelength, dDistance, horizontal, vertical, ref cCircles);

            // Every point index starts from the same default tilts and is refined on its own. Its
            // result does not feed into the next index.
            for (int i = 0; i < cCircles[0].Count; i++)
            {
                bool bRes = this.AdjustTiltsPoints(i, cCircles, horizontal, vertical, ref dResHori, ref dResVert);
                arrTitls[i] = new stRefTitls(bRes, dResHori, dResVert);
            }

            double hortotal = 0;
            double verttotal = 0;
            int iUse = 0;
            for (int i = 0; i < arrTitls.Length; i++)
            {
                if (arrTitls[i].bEnable)
                {
                    hortotal += arrTitls[i].dHorizontal;
                    verttotal += arrTitls[i].dVertical;
                    iUse++;
                }
            }

            // Plain mean over the successful points; for example enabled results (1,2) and (3,4)
            // plus a failed (9,9) give (2,3).
            if (iUse > 0)
            {
                retHorizontal = hortotal / iUse;
                retVertical = verttotal / iUse;
                bEnable = true;
            }

            // Writes the outcome to the console on every call.
            sWrite = "bEnable=" + bEnable.ToString();
            sWrite += " Horizontal=" + retHorizontal.ToString();
            sWrite += " Vertical=" + retVertical.ToString();
            Console.WriteLine(sWrite);

            return bEnable;
        }

        private void SetCircleTitls(double dHorizontal, double dVertical, ref clsCalibrationCircle[] retCircles)
        {
            for (int i = 0; i < retCircles.Length; i++)
            {
                retCircles[i].SetTilts(dHorizontal, dVertical);
            }
        }

        /// <summary>
        /// Refines the tilts for one survey point index across all circles. Returns true only when
        /// the search ended by using up its step count in the base-best or no-gain branches and the
        /// result stayed within ±90.
        /// </summary>
        public bool AdjustTiltsPoints(int iIndex, clsCalibrationCircle[] cCircles, double dInHorizontal, double dInVertical, ref double retHorizontal, ref double retVertical)
        {
            bool bEnable = false;
            retHorizontal = dInHorizontal;
            retVertical = dInVertical;
            double horizontal = dInHorizontal;
            double vertical = dInVertical;

            //Add Value
            double horiAdd = 10d;
            double vertAdd = 10d;
            double iLoopAdd = 10d;

            //Adjust loop
            bool bLoop = true;
            // iLoopCount is shared by the base-best, no-gain and tie branches; the search ends
            // when it goes past iLoopMax, that is on the sixth count.
            int iLoopCount = 0;
            int iLoopMax = 5;

            string sWrite = "";
            // -1 marks that no best score has been recorded yet.
            double dRes = -1;

            // A circle takes part only if its point at iIndex is enabled and lies inside [0,
            // ImgWidth) x [0, ImgHeight). This mask is fixed for the whole search.
            bool[] bValue = new bool[cCircles.Length];
            for (int i = 0; i < cCircles.Length; i++)
            {
                bool bSurvey = false;
                stCalibrationPoint point = cCircles[i].GetSurveyPoint(iIndex);

                if ( point.bEnable &&
                    (point.pfPos.X >= 0 && point.pfPos.X < cCircles[i].ImgWidth) &&
                    (point.pfPos.Y >= 0 && point.pfPos.Y < cCircles[i].ImgHeight)
                   )
                {
                    bSurvey = true;
                }

                bValue[i] = bSurvey;
            }

            // Nine candidate tilt pairs. Index 0 is the base, and indices 1 to 8 are the base
            // shifted by the add values.
            clsFrontBackTilts cFrontBackTilts = new clsFrontBackTilts(dInHorizontal, dInVertical, horiAdd, vertAdd);
            List<double[]> arrSub = new List<double[]>();
            arrSub.Clear();

            double[] dAve = new double[9] { -1, -1, -1, -1, -1, -1, -1, -1, -1 };
            int iIndexSmall = -1;

            // Each pass scores all nine candidates on every usable circle and reacts to which
            // candidate index comes out lowest.
            while (bLoop)
            {
                arrSub.Clear();
                for (int i = 0; i < cCircles.Length; i++)
                {
                    // Circles left out by the mask contribute an all -1 row, which
                    // GetIndexSmallerSub skips when it averages.
                    double[] subSquare = new double[9] { -1, -1, -1, -1, -1, -1, -1, -1, -1 };
                    if (bValue[i] == true)
                    {
                        subSquare = cCircles[i].GetSubtractFrontBackTilts(iIndex, cFrontBackTilts);
                    }
                    arrSub.Add(subSquare);
                }

                dAve = new double[9] { -1, -1, -1, -1, -1, -1, -1, -1, -1 };
                iIndexSmall = GetIndexSmallerSub(arrSub, ref dAve);

                // On the first pass with any score, the base candidate's average becomes the
                // reference score.
                if (iIndexSmall != -1 && dRes == -1)
                {
                    dRes = dAve[0];
                }

                // Indices 1 to 8 mean a single shifted candidate beat all others.
                if (iIndexSmall > 0 && iIndexSmall < 9)
                {
                    // The candidate is accepted only if it is strictly better than the best score
                    // so far. Its tilts become the result and the new grid center.
                    if (dRes > dAve[iIndexSmall])
                    {
                        dRes = dAve[iIndexSmall];
                        cFrontBackTilts.GetHorizontal(iIndexSmall, ref retHorizontal);
                        cFrontBackTilts.GetVertical(iIndexSmall, ref retVertical);

                        // A tilt of 90 or more in either direction ends the search. The final
                        // check then reports failure.
                        if (Math.Abs(retHorizontal) >= 90 || Math.Abs(retVertical) >= 90)
                        {
                            bLoop = false;
                        }
                        else
                        {
                            horizontal = retHorizontal;
                            vertical = retVertical;
                            cFrontBackTilts.SetBase(horizontal, vertical);
                            cFrontBackTilts.SetAddValue(horiAdd, vertAdd);
                        }
                    }
                    else
                    {
                        // If the stored best score differs from the current base's average, the
                        // grid is rebuilt around the last accepted tilts and rescored. dRes is
                        // then reset to that base score, so later comparisons use it.
                        if (dRes != dAve[0])
                        {
                            horizontal = retHorizontal;
                            vertical = retVertical;
                            cFrontBackTilts.SetBase(horizontal, vertical);
                            cFrontBackTilts.SetAddValue(horiAdd, vertAdd);

                            arrSub.Clear();
                            for (int i = 0; i < cCircles.Length; i++)
                            {
                                double[] subSquare = new double[9] { -1, -1, -1, -1, -1, -1, -1, -1, -1 };
                                if (bValue[i] == true)
                                {
                                    subSquare = cCircles[i].GetSubtractFrontBackTilts(iIndex, cFrontBackTilts);
                                }
                                arrSub.Add(subSquare);
                            }

                            dAve = new double[9] { -1, -1, -1, -1, -1, -1, -1, -1, -1 };
                            iIndexSmall = GetIndexSmallerSub(arrSub, ref dAve);
                            dRes = dAve[0];

                            cFrontBackTilts.SetBase(horizontal, vertical);
                            cFrontBackTilts.SetAddValue(horiAdd, vertAdd);
                        }

                        // No gain from the best neighbour counts as one refinement step, just like
                        // the base winning.
                        iLoopCount++;
                        if (iLoopCount > iLoopMax)
                        {
                            bEnable = true;
                            bLoop = false;
                        }
                        else
                        {
                            // The step halves each time, 10, 5, 2.5 and so on, and is passed to
                            // SetAddValue without a preceding SetBase.
                            iLoopAdd /= 2;
                            horiAdd = iLoopAdd;
                            vertAdd = iLoopAdd;
                            cFrontBackTilts.SetAddValue(horiAdd, vertAdd);
                        }
                    }
                }
                else if (iIndexSmall == 0)
                {
                    // The base candidate is the unique minimum, so the search narrows the step
                    // instead of moving.
                    iLoopCount++;
                    if (iLoopCount > iLoopMax)
                    {
                        bEnable = true;
                        bLoop = false;
                    }
                    else
                    {
                        iLoopAdd /= 2;
                        horiAdd = iLoopAdd;
                        vertAdd = iLoopAdd;
                        cFrontBackTilts.SetAddValue(horiAdd, vertAdd);
                    }
                }
                else if (iIndexSmall == 9)
                {
                    // Two or more candidates share the lowest average. When the count runs out
                    // here, the loop ends with bEnable still false.
                    iLoopCount++;
                    if (iLoopCount > iLoopMax)
                    {
                        bLoop = false;
                    }
                    else
                    {
                        double[] subAve = new double[dAve.Length];
                        Array.Copy(dAve, subAve, dAve.Length);
                        // Works out which candidates tie with the base's score, to decide which
                        // tilt axis to keep varying.
                        int iCheckTilt = CheckTiltsAdd(dAve, subAve[0]);
                        if (iCheckTilt != 0)
                        {
                            if (iCheckTilt == 1)
                            {
                                // The step becomes 10^-iLoopCount; for example, count 2 gives
                                // 0.01. Case 1 varies only the horizontal step, case 2 only the
                                // vertical, and any other case both. A result of 0 keeps the
                                // previous step values.
                                horiAdd = Math.Pow(10, -1 * iLoopCount);
                                vertAdd = 0;

                            }
                            else if (iCheckTilt == 2)
                            {
                                horiAdd = 0;
                                vertAdd = Math.Pow(10, -1 * iLoopCount);
                            }
                            else
                            {
                                horiAdd = Math.Pow(10, -1 * iLoopCount);
                                vertAdd = Math.Pow(10, -1 * iLoopCount);
                            }
                        }
                        cFrontBackTilts.SetAddValue(horiAdd, vertAdd);
                    }
                }
                else if (iIndexSmall < 0)
                {
                    // -1 means no circle produced any score, so the search stops without success.
                    bLoop = false;
                }
            }
            // Any tilt at or beyond ±90 is rejected, whichever branch ended the loop.
            if (Math.Abs(retHorizontal) >= 90 || Math.Abs(retVertical) >= 90)
            {
                bEnable = false;
            }
            sWrite = "[" + iIndex.ToString() + "] Return=" + bEnable.ToString();
            sWrite += " In H=" + dInHorizontal.ToString() + " V=" + dInVertical.ToString();
            sWrite += " Out H=" + retHorizontal.ToString() + " V=" + retVertical.ToString();
            Console.WriteLine(sWrite);

            return bEnable;
        }

        /// <summary>
        /// Averages each of the nine candidate columns over the circles, skipping -1 entries.
        /// Returns the index of the smallest average, 9 if that smallest value is shared, or -1 if
        /// no column had data. retAve receives the rounded averages, with -1 for columns that had
        /// no data.
        /// </summary>
        private int GetIndexSmallerSub(List<double[]> arrSub, ref double[] retAve)
        {
            int iRetIdx = -1;
            retAve = new double[9] { -1, -1, -1, -1, -1, -1, -1, -1, -1 };

            double[] dSum = new double[9];
            double[] dRes = new double[9] { -1, -1, -1, -1, -1, -1, -1, -1, -1 };
            int[] iCnt = new int[9];

            for (int i = 0; i < arrSub.Count; i++)
            {
                double[] subDump = arrSub[i];
                for (int iin = 0; iin < 9; iin++)
                {
                    // -1 is the sentinel for "no score", so a real score of exactly -1 would also
                    // be ignored.
                    if (subDump[iin] != -1)
                    {
                        dSum[iin] += subDump[iin];
                        iCnt[iin]++;
                    }
                }
            }

            for (int i = 0; i < iCnt.Length; i++)
            {
                if (iCnt[i] > 0)
                {
                    double dveTmp = dSum[i] / iCnt[i];
                    // Rounding to four decimals makes near-equal averages compare as equal, which
                    // feeds the tie detection below.
                    dRes[i] = Math.Round(dveTmp, 4);
                }
            }

            double[] sort = new double[dRes.Length];
            Array.Copy(dRes, retAve, dRes.Length);

            Array.Copy(dRes, sort, dRes.Length);
            // Sorted ascending, the first entry that is not -1 is the smallest real average.
            Array.Sort(sort);

            double dSmall = -1;
            for (int i = 0; i < sort.Length; i++)
            {
                if (sort[i] != -1)
                {
                    dSmall = sort[i];
                    break;
                }
            }

            if (dSmall != -1)
            {
                double dCompare = 0;
                for (int i = 0; i < dRes.Length; i++)
                {
                    dCompare = dRes[i];
                    if (dSmall.Equals(dCompare))
                    {
                        if (iRetIdx == -1)
                        {
                            iRetIdx = i;
                        }
                        else
                        {
                            // A second match for the minimum turns the result into 9. For example,
                            // averages 0.5, 0.3 and 0.3 return 9.
                            iRetIdx = 9;
                        }
                    }
                }
            }

            return iRetIdx;
        }

        /// <summary>
        /// Tests bit iIndex of the truncated dValue; for example, dValue 7 with index 1 gives true.
        /// </summary>
        public bool CheckTiltsIndex(double dValue, int iIndex)
        {
            bool bRes = false;
            double iIndexValue = Math.Pow(2, iIndex);
            if (((int)dValue & (int)iIndexValue) > 0)
            {
                bRes = true;
            }

            return bRes;
        }

        /// <summary>
        /// Bit weight for candidate index iIndex, as a double; index 3 gives 8.
        /// </summary>
        public double GetShiftIndexValue(int iIndex)
        {
            double dRes = Math.Pow(2, iIndex);

            return dRes;
        }

        /// <summary>
        /// Builds a bit mask of the candidate indices whose average equals dTarget exactly. Returns
        /// 0 for a single match, 1 if a whole horizontal row (0-2, 3-5 or 6-8) matches, 2 if a
        /// whole vertical column (0,3,6 / 1,4,7 / 2,5,8) matches, and -1 otherwise. Rows are
        /// checked first, so if all nine match the result is 1.
        /// </summary>
        public int CheckTiltsAdd(double[] arrSub, double dTarget)
        {
            int iRet = -1;
            double dTiltsIndex = 0;
            int iCount = 0;
            for (int i = 0; i < arrSub.Length; i++)
            {
                if (arrSub[i] == dTarget)
                {
                    dTiltsIndex += this.GetShiftIndexValue(i);
                    iCount++;
                }
            }

            // Only the target itself matched, so no axis is singled out.
            if (iCount == 1)
            {
                iRet = 0;
            }
            else if ((CheckTiltsIndex(dTiltsIndex, 0) && CheckTiltsIndex(dTiltsIndex, 1) && CheckTiltsIndex(dTiltsIndex, 2)) ||
                        (CheckTiltsIndex(dTiltsIndex, 3) && CheckTiltsIndex(dTiltsIndex, 4) && CheckTiltsIndex(dTiltsIndex, 5)) ||
                        (CheckTiltsIndex(dTiltsIndex, 6) && CheckTiltsIndex(dTiltsIndex, 7) && CheckTiltsIndex(dTiltsIndex, 8))
                    )
            {
                // A full row shares one horizontal value while its vertical changes, so equal
                // scores there mean the vertical shift made no difference.
                iRet = 1;
            }
            else if ((CheckTiltsIndex(dTiltsIndex, 0) && CheckTiltsIndex(dTiltsIndex, 3) && CheckTiltsIndex(dTiltsIndex, 6)) ||
                        (CheckTiltsIndex(dTiltsIndex, 1) && CheckTiltsIndex(dTiltsIndex, 4) && CheckTiltsIndex(dTiltsIndex, 7)) ||
                        (CheckTiltsIndex(dTiltsIndex, 2) && CheckTiltsIndex(dTiltsIndex, 5) && CheckTiltsIndex(dTiltsIndex, 8))
                    )
            {
                // A full column shares one vertical value while its horizontal changes, so the
                // horizontal shift made no difference.
                iRet = 2;
            }
            else
            {
                iRet = -1;
            }

            return iRet;
        }

        /// <summary>
        /// The result of refining one survey point: whether it succeeded and the tilts it ended
        /// with.
        /// </summary>
        public struct stRefTitls
        {
            public bool bEnable;
            public double dHorizontal;
            public double dVertical;

            public stRefTitls(bool enabled, double horizontal, double vertical)
            {
                this.bEnable = enabled;
                this.dHorizontal = horizontal;
                this.dVertical = vertical;
            }
        }
    }

    /// <summary>
    /// Clone creates a new array of the same length filled with CopyTo, so replacing elements in
    /// one array does not change the other. A null array stays null in the clone.
    /// </summary>
    public class clsSurveyCalData : ICloneable
    {
        public double d;
        public bool bEnabled;
        public stImageInfo[] stArrData;

        public clsSurveyCalData Clone()
        {
            clsSurveyCalData retObj = new clsSurveyCalData();

            retObj.d = this.d;
            retObj.bEnabled = this.bEnabled;
            if (this.stArrData != null)
            {
                retObj.stArrData = new stImageInfo[this.stArrData.Length];
                this.stArrData.CopyTo(retObj.stArrData, 0);
            }

            return retObj;
        }

        object ICloneable.Clone()
        {
            return (object)this.Clone();
        }
    }

    /// <summary>
    /// Grid of nine tilt pairs. Rows 0-2, 3-5 and 6-8 take the base horizontal, base plus the add
    /// and base minus the add. Within each row, the three columns take the base vertical, base plus
    /// the add and base minus the add.
    /// </summary>
    public class clsFrontBackTilts : IDisposable
    {
        private double m_dBaseHorizontal;
        private double m_dBaseVertical;
        private double m_dAddHori;
        private double m_dAddVert;

        public double AddHorizontal
        {
            get { return m_dAddHori; }
        }

        public double AddVertical
        {
            get { return m_dAddVert; }
        }

        private double[] m_dFrontBackHori = new double[9];
        private double[] m_dFrontBackVert = new double[9];

        public clsFrontBackTilts(double dHorizontal, double dVertical, double dAddHori, double dAddVert)
        {
            this.SetInit(dHorizontal, dVertical, dAddHori, dAddVert);
        }

        /// <summary>
        /// After Dispose both arrays are null, so any later SetBase, SetAddValue or Get call
        /// throws.
        /// </summary>
        public void Dispose()
        {
            this.m_dFrontBackHori = null;
            this.m_dFrontBackVert = null;

            GC.Collect();
        }

        public void SetInit(double dHorizontal, double dVertical, double dAddHori, double dAddVert)
        {
            this.SetBase(dHorizontal, dVertical);
            this.SetAddValue(dAddHori, dAddVert);
        }

        /// <summary>
        /// Resets all nine entries to the base pair. This is the only way to clear earlier offsets.
        /// </summary>
        public void SetBase(double dHorizontal, double dVertical)
        {
            this.m_dBaseHorizontal = dHorizontal;
            this.m_dBaseVertical = dVertical;

            this.m_dFrontBackHori[0] = this.m_dBaseHorizontal;
            this.m_dFrontBackHori[1] = this.m_dBaseHorizontal;
            this.m_dFrontBackHori[2] = this.m_dBaseHorizontal;
            this.m_dFrontBackHori[3] = this.m_dBaseHorizontal;
            this.m_dFrontBackHori[4] = this.m_dBaseHorizontal;
            this.m_dFrontBackHori[5] = this.m_dBaseHorizontal;
            this.m_dFrontBackHori[6] = this.m_dBaseHorizontal;
            this.m_dFrontBackHori[7] = this.m_dBaseHorizontal;
            this.m_dFrontBackHori[8] = this.m_dBaseHorizontal;

            this.m_dFrontBackVert[0] = this.m_dBaseVertical;
            this.m_dFrontBackVert[1] = this.m_dBaseVertical;
            this.m_dFrontBackVert[2] = this.m_dBaseVertical;
            this.m_dFrontBackVert[3] = this.m_dBaseVertical;
            this.m_dFrontBackVert[4] = this.m_dBaseVertical;
            this.m_dFrontBackVert[5] = this.m_dBaseVertical;
            this.m_dFrontBackVert[6] = this.m_dBaseVertical;
            this.m_dFrontBackVert[7] = this.m_dBaseVertical;
            this.m_dFrontBackVert[8] = this.m_dBaseVertical;
        }

        /// <summary>
        /// The offsets are added to the current entries, not to the base. With base 0, calling add
        /// 10 and then add 5 without SetBase leaves indices 3 to 5 at horizontal 15.
        /// </summary>
        public void SetAddValue(double dAddHorizontal, double dAddVertical)
        {
            this.m_dAddHori = dAddHorizontal;
            this.m_dAddVert = dAddVertical;

            this.m_dFrontBackHori[3] += this.m_dAddHori;
            this.m_dFrontBackHori[4] += this.m_dAddHori;
            this.m_dFrontBackHori[5] += this.m_dAddHori;
            this.m_dFrontBackHori[6] -= this.m_dAddHori;
            this.m_dFrontBackHori[7] -= this.m_dAddHori;
            this.m_dFrontBackHori[8] -= this.m_dAddHori;

            this.m_dFrontBackVert[1] += this.m_dAddVert;
            this.m_dFrontBackVert[2] -= this.m_dAddVert;
            this.m_dFrontBackVert[4] += this.m_dAddVert;
            this.m_dFrontBackVert[5] -= this.m_dAddVert;
            this.m_dFrontBackVert[7] += this.m_dAddVert;
            this.m_dFrontBackVert[8] -= this.m_dAddVert;
        }

        public bool GetHorizontal(int iIndex, ref double retHorizontal)
        {
            return this.GetTitls(iIndex, true, ref retHorizontal);
        }

        public bool GetVertical(int iIndex, ref double retVertical)
        {
            return this.GetTitls(iIndex, false, ref retVertical);
        }

        /// <summary>
        /// Returns false with 0 for an index outside 0 to 8 instead of throwing.
        /// </summary>
        private bool GetTitls(int iIndex, bool bHorizontal, ref double retTilts)
        {
            bool bRet = false;
            retTilts = 0d;

            if (bHorizontal)
            {
                if (iIndex >= 0 && iIndex < this.m_dFrontBackHori.Length)
                {
                    retTilts = this.m_dFrontBackHori[iIndex];
                    bRet = true;
                }
            }
            else
            {
                if (iIndex >= 0 && iIndex < this.m_dFrontBackVert.Length)
                {
                    retTilts = this.m_dFrontBackVert[iIndex];
                    bRet = true;
                }
            }

            return bRet;
        }
    }
}
