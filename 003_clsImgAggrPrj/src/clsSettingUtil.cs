/*
 * Computes diffraction-ring geometry on detector images: Bragg relations sin θ = nλ/(2d) linking
 * wavelength, spacing, camera length and ring radius; the circle through three points; pixel
 * samples along a line; the peak, half-level crossings and Lorentzian or Gaussian model curves
 * over those samples; and conversions of a ring position among Q, S, d, 2θ and radius forms. All
 * members are static and there are no fields, so results depend only on arguments. The index that
 * getMaxValueSurvey returns fits the maxIdx parameter, which the half-width and model methods read
 * from the same list. Each of the two conversion pairs undoes the other case by case, within the
 * Asin and Atan ranges.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace clsImgAggrPrj
{
    /// <summary>
    /// Angles are in radians except where a method converts degrees itself: the angle of
    /// getCoordinate2Distance, the sectorAngle of getCenterCalculation, and the TwoTheta cases of
    /// the conversions, which take or return degrees.
    /// </summary>
    public static class clsSettingUtil
    {
        /// <summary>
        /// 計算(絶対Q値를반경으로획득)
        /// </summary>
        /// <param name="wavelength">어드레싱波長 [A]</param>
        /// <param name="distance">카메라詰]</param>
        /// <param name="d">?插φ!</param>
        /// <returns>반경</returns>
        public static double getRadius(double wavelength, double distance, double d)
        {
            double retValue = 0.0;

            //sin(θ) = n(波長)/2d
            double theta = (double)(System.Math.Asin((double)wavelength / ((double)2.0 * (double)d)));

            // First-order Bragg angle θ = asin(λ/(2d)), and the ring lies at r = L·tan(2θ).
            // Example λ = 1, d = 2, L = 100: sin θ = 0.25, θ ≈ 0.2527, tan(0.5054) ≈ 0.5528, r ≈
            // 55.28. If λ/(2d) falls outside [−1, 1], including d = 0, Asin returns NaN and so
            // does the result.
            retValue = (double)distance * System.Math.Tan((double)(2.0 * (double)theta));

            return retValue;
        }

        /// <summary>
        /// 計算(反경을絶Q값으로거리획득)
        /// </summary>
        /// <param name="wavelength">어드레싱波長 [A]</param>
        /// <param name="distance">카메라詰]</param>
        /// <param name="d">?插φ!</param>
        /// <returns>반경</returns>
        public static double getDistance(double wavelength, double radius, double d)
        {
            double retValue = 0.0;

            //sin(θ) = n(波長)/2d
            double theta = (double)(System.Math.Asin(wavelength / ((double)2 * d)));

            // Inverse of getRadius with the same θ: L = r / tan(2θ). With λ = 1, d = 2 and r ≈
            // 55.28 this gives L ≈ 100. As 2θ nears 90° (λ/(2d) near 0.7071) the tangent grows
            // without bound and L approaches zero.
            retValue = radius / System.Math.Tan((double)(2.0 * (double)theta));

            return retValue;
        }

        /// <summary>
        /// 計算(絶Q값으로격자φ!획득)
        /// </summary>
        /// <param name="wavelength">어드레싱波長 [A]</param>
        /// <param name="distance">카메라詰]</param>
        /// <param name="d">?插φ!</param>
        /// <returns>격자φ!</returns>
        public static double getD(double wavelength, double distance, double radius)
        {
            double retValue = 0.0;

            // atan(r/L) gives the full angle 2θ, which is halved inside the sine below. Example r
            // ≈ 55.28, L = 100, λ = 1: 2θ ≈ 0.5054, θ ≈ 0.2527, sin θ = 0.25, so d = 1/(2·0.25) =
            // 2, which round-trips getRadius. L = 0 with r > 0 gives atan(∞) = π/2, so θ = π/4.
            double tempValue = System.Math.Atan((double)(radius / distance));

            retValue = wavelength / (2.0 * System.Math.Sin((double)tempValue / 2));

            return retValue;
        }

        /// <summary>
        /// 再計算(반경을絶Q값으로차수로거리획득)
        /// </summary>
        ///<returns>파라미터차수絶Q값일때反경</returns>
        public static double getRefineDistance(double wavelength, double d, double radius, int n)
        {
            // Same relation as getDistance but with reflection order n: sin θ = nλ/(2d). With n =
            // 1 the result equals getDistance. With n = 2, λ = 1 and d = 2: sin θ = 0.5, θ = π/6,
            // tan(π/3) ≈ 1.732, so L = r/1.732. Each intermediate value is also written to the
            // console.
            double retValue = 0.0;
            //sin(θ) = n(波長)/2d
            //θ= Asin（（double)n * wavelength) / (2 * d)）
            double temp_dist = 0.0;

            temp_dist = (double)n * wavelength;
            temp_dist = temp_dist / (2 * d);
            Console.WriteLine("(double)n * wavelength) / (2 * d) =" + temp_dist.ToString());

            // If nλ/(2d) exceeds 1 in magnitude, Asin yields NaN, and the NaN passes through the
            // tangent to the returned distance.
            double theta = (double)(System.Math.Asin(temp_dist));
            Console.WriteLine("Theta=" + theta.ToString());

            //Distance = radius / Math.Tan(2 * Theta)
            temp_dist = (double)(System.Math.Tan(2 * theta));
            Console.WriteLine("Math.Tan(2 * dTheta) =" + temp_dist.ToString());

            double dDistance = radius / temp_dist;
            Console.WriteLine("radius / dTemp =" + dDistance.ToString());

            retValue = dDistance;

            return retValue;
        }

        /// <summary>
        /// 再計算(絶Q값을차수로격자φ!획득)
        /// </summary>
        ///<returns>파라미터차수絶Q값일때波長</returns>
        public static double getRefineWaveLength(double distance, double d, double radius, int n)
        {
            // Solves the order-n Bragg relation for wavelength: θ = atan(r/L)/2 and λ = 2d·sin θ /
            // n. Example r ≈ 55.28, L = 100, d = 2: with n = 1, θ ≈ 0.2527 and λ ≈ 1; with n = 2
            // the same ring gives λ ≈ 0.5. Only θ is printed to the console.
            double retValue = 0.0;
            //sin(θ) = n(波長)/2d
            //θ= Asin（（double)n * wavelength) / (2 * d)）
            double radian = 0.0;

            radian = radius / distance;
            radian = System.Math.Atan(radian);
            double theta = 0.5 * radian;
            Console.WriteLine("Theta=" + theta.ToString());
            // n is converted to double for the division, so n = 0 produces infinity or NaN rather
            // than throwing.
            double dWavelength = 2 * d * System.Math.Sin(theta) / n;

            retValue = dWavelength;

            return retValue;
        }

        /// <summary>
        /// 円의중심位置計算
        /// </summary>
        /// <param name="p1">중심旋転포인터를通過是最初포인터</param>
        /// <param name="p2">중심旋転포인터를通過했다번째포인터</param>
        /// <param name="p3">중심旋転포인터를通過했다번째포인터</param>
        /// <param name="retCenterX">중심포인터의X값</param>
        /// <param name="retCenterY">중심포인터의Y값</param>
        /// <returns>계산성공는true，실패false</returns>
        public static bool getCenterPosition(Point p1, Point p2, Point p3, ref double retCenterX, ref double retCenterY)
        {
            // Intersects the perpendicular bisectors of p1–p3 and p1–p2. Each bisector is written
            // as a y-intercept (temp1, temp2) minus x times a slope, so p2 and p3 must both differ
            // from p1 in Y. Example p1 (0,1), p2 (1,0), p3 (0,−1): temp1 = 0, temp2 = 0, temp3 =
            // 1, so X = 0. Then temp4 = 0, temp5 = 2, temp6 = 2, so Y = 0.
            bool bRet = false;

            double temp1 = (Math.Pow(p1.X, 2) - Math.Pow(p3.X, 2) + Math.Pow(p1.Y, 2) - Math.Pow(p3.Y, 2)) /
                            (2 * (p1.Y - p3.Y));
            double temp2 = (Math.Pow(p1.X, 2) - Math.Pow(p2.X, 2) + Math.Pow(p1.Y, 2) - Math.Pow(p2.Y, 2)) /
                            (2 * (p1.Y - p2.Y));

            double temp3 = ((double)p1.X - p3.X) / (p1.Y - p3.Y) - ((double)p1.X - p2.X) / (p1.Y - p2.Y);
            double temp4 = Math.Pow(p1.X, 2) - Math.Pow(p2.X, 2) + (Math.Pow(p1.Y, 2) - Math.Pow(p2.Y, 2));
            double temp5 = (-2) * (p1.X - p2.X);
            double temp6 = 2 * (p1.Y - p2.Y);

            // Collinear points make temp3 zero. For example, (0,0), (1,1), (2,2) give temp1 = 2,
            // temp2 = 1 and temp3 = 0, so X becomes infinity rather than NaN.
            retCenterX = (temp1 - temp2) / temp3;
            retCenterY = (temp4 + temp5 * retCenterX) / temp6;

            // Only NaN is tested, so a centre that comes out infinite, as in the collinear case,
            // still returns true.
            if (!double.IsNaN(retCenterX) && !double.IsNaN(retCenterY)) bRet = true;

            return bRet;
        }

        /// <summary>
        /// 2점間거리取得(Point）
        /// </summary>
        /// <param name="p1">인수1</param>
        /// <param name="p2">인수2</param>
        /// <returns>거리</returns>
        public static double getDistance2Point(Point p1, Point p2)
        {
            double dRet = 0.0;

            // The X and Y differences are taken as int, then converted and squared. Example (0,0)
            // to (3,4): 9 + 16 = 25, root 5.
            dRet = System.Math.Pow((double)(p2.X - p1.X), 2) + System.Math.Pow((double)(p2.Y - p1.Y), 2);
            dRet = System.Math.Sqrt(dRet);
            return dRet;
        }

        /// <summary>
        /// 2점間거리取得(PointF)
        /// </summary>
        /// <param name="p1">인수1</param>
        /// <param name="p2">인수2</param>
        /// <returns>거리</returns>
        public static double getDistance2Point(PointF p1, PointF p2)
        {
            // Widens the float coordinates to double and reuses the double overload, so the PointF
            // and double versions share one formula.
            return getDistance2Point(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// 2점間거리取得(PointF)
        /// </summary>
        /// <param name="p1_x">요소11</param>
        /// <param name="p1_y">요소12</param>
        /// <param name="p2_x">요소21</param>
        /// <param name="p2_y">요소22</param>
        /// <returns>거리</returns>
        public static double getDistance2Point(double p1_x, double p1_y, double p2_x, double p2_y)
        {
            double dRet = 0.0;
            dRet = System.Math.Pow((p2_x - p1_x), 2) + System.Math.Pow((p2_y - p1_y), 2);
            dRet = System.Math.Sqrt(dRet);
            return dRet;
        }

        /// <summary>
        /// 반경과중앙및角度値로座標取得
        /// </summary>
        /// <param name="center"></param>
        /// <param name="radius"></param>
        /// <param name="angle"></param>
        /// <param name="dRetPosX"></param>
        /// <param name="dRetPosY"></param>
        public static void getCoordinate2RadiusAngle(PointF center, double radius, double angle, ref double dRetPosX, ref double dRetPosY)
        {
            // angle is in radians from the +X axis, and the result is center + radius·(cos, sin).
            // Example center (10,10), radius 5, angle π/2 gives (10, 15), apart from the tiny
            // non-zero cos(π/2).
            double posX = 0.0;
            double posY = 0.0;

            posX = System.Math.Cos(angle);
            posY = System.Math.Sin(angle);

            posX = radius * posX;
            posY = radius * posY;

            dRetPosX = center.X + posX;
            dRetPosY = center.Y + posY;
        }

        /// <summary>
        /// 中심으로부터距離를依존한개체의좌표取得
        /// </summary>
        /// <param name="Pos"></param>
        /// <param name="Center"></param>
        /// <param name="dDistance"></param>
        /// <param name="bInner"></param>
        /// <param name="retPos"></param>
        public static void getPos2Distance(PointF Pos, PointF Center, double dDistance, bool bInner, ref PointF retPos)
        {
            // Moves Pos along the ray from Center through Pos, so that its distance from Center
            // becomes dis + dDistance; a negative dDistance pulls it inward. Example Center (0,0),
            // Pos (0,−5), dDistance 2 gives (0,−7).
            double dis = getDistance2Point(Pos, Center);

            double dx = Pos.X - Center.X;
            double dy = Pos.Y - Center.Y;
            // Acos only spans 0..π, so points with negative dy are reflected to 2π − rad; in the
            // example, acos(0) = π/2 becomes 3π/2. When Pos equals Center, dis is 0, dx/dis is
            // NaN, and both output coordinates are NaN.
            double rad = Math.Acos(dx / dis);
            if (dy < 0) rad = Math.PI + (Math.PI - rad);//제2,3상한에서의보정

            double dist = dis + dDistance;

            double dsx = dist * Math.Cos(rad);
            double dsy = dist * Math.Sin(rad);

            retPos = new PointF();

            retPos.X = (float)(Center.X + dsx);
            retPos.Y = (float)(Center.Y + dsy);
        }

        /// <summary>
        /// 반경과중앙및角度値로座標輸送
        /// </summary>
        /// <param name="pos">회전中심됩니다</param>
        /// <param name="angle"></param>
        /// <param name="distance"></param>
        /// <param name="retArr"></param>
        public static void getCoordinate2Distance(PointF pos, double angle, int distance, ref List<stImageInfo> retArr)
        {
            // Builds sample points on a line through pos at angle degrees, one per unit step,
            // rounded to whole pixels. retArr is cleared and ends with 2·distance + 1 entries,
            // ordered i = +distance … +1, 0, −1 … −distance, where i is the signed step from pos.
            // Example pos (0,0), angle 0, distance 2: i = 2, 1, 0, −1, −2 at X = 2, 1, 0, −1, −2,
            // all with Y = 0. A distance of 0 or less leaves only the centre entry.
            double dPosX = 0.0;
            double dPosY = 0.0;

            List<stImageInfo> arrPlus = new List<stImageInfo>();
            List<stImageInfo> arrPlusDis = new List<stImageInfo>();

            retArr.Clear();

            angle = getRadianFromDegree(angle);

            // Positive steps collect in arrPlus in increasing i and negative steps in arrPlusDis;
            // they are merged afterwards so the list runs from one end of the line to the other.
            for (int i = 1; i <= distance; i++)
            {
                //±i单位의相対포인터
                dPosX = pos.X + i * Math.Cos(angle);
                dPosY = pos.Y + i * Math.Sin(angle);

                stImageInfo sii = new stImageInfo();
                sii.i = i;
                sii.bEnabled = true;
                // Math.Round defaults to round-half-to-even, so 2.5 becomes 2 and 3.5 becomes 4.
                // Off-axis angles can map neighbouring steps to one pixel: at 45°, steps 1 and 2
                // (0.707 and 1.414) both round to (1,1).
                sii.pPos.X = (int)System.Math.Round(dPosX);
                sii.pPos.Y = (int)System.Math.Round(dPosY);
                addArrayListPos(sii, ref arrPlus);

                dPosX = pos.X + (-i) * Math.Cos(angle);
                dPosY = pos.Y + (-i) * Math.Sin(angle);

                sii = new stImageInfo();
                sii.i = (-i);
                sii.bEnabled = true;
                sii.pPos.X = (int)System.Math.Round(dPosX);
                sii.pPos.Y = (int)System.Math.Round(dPosY);
                addArrayListPos(sii, ref arrPlusDis);
            }

            //다시retArr로사용순서변경
            for (int i = arrPlus.Count - 1; i >= 0; i--)
            {
                // Walking arrPlus backwards puts the farthest positive step first.
                stImageInfo sii = arrPlus[i];

                addArrayListPos(sii, ref retArr);
            }

            //+ 원포인트間데이터처리
            stImageInfo siiTmp = new stImageInfo();
            siiTmp.i = 0;
            siiTmp.bEnabled = true;
            siiTmp.pPos.X = (int)System.Math.Round((double)(pos.X));
            siiTmp.pPos.Y = (int)System.Math.Round((double)(pos.Y));
            addArrayListPos(siiTmp, ref retArr);

            for (int i = 0; i < arrPlusDis.Count; i++)
            {
                stImageInfo sii = arrPlusDis[i];
                addArrayListPos(sii, ref retArr);
            }
        }

        /// <summary>
        /// 配列리에스트로데이터추가
        /// </summary>
        /// <param name="add"></param>
        /// <param name="retArr"></param>
        private static void addArrayListPos(stImageInfo add, ref List<stImageInfo> retArr)
        {

            // The loop only reads elements and ends with j equal to Count, so each call appends
            // add at the end. Entries keep the order of the calls, duplicates included.
            int j;

            for (j = 0; j < retArr.Count; j++)
            {
                stImageInfo currStg = retArr[j];
            }

            if (j >= retArr.Count)
            {
                retArr.Add(add);
            }
        }

        /// <summary>
        /// 서베이인덱스와매칭된폭값計산用포인터를얻는다.
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="arrWidth"></param>
        /// <param name="retPos"></param>
        /// <returns></returns>
        private static bool getPosToWidthArr(int idx, List<stImageInfo> arrWidth, ref Point retPos)
        {
            // Returns the position of the first entry whose step index i equals idx. If none
            // matches, the loop runs to the end, the result is false, and retPos keeps its
            // previous value.
            bool bRet = true;
            int i;

            for (i = 0; i < arrWidth.Count; i++)
            {
                if (idx == arrWidth[i].i)
                {
                    retPos = new Point(arrWidth[i].pPos.X, arrWidth[i].pPos.Y);
                    break;
                }
            }
            if (i >= arrWidth.Count)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// 계산용데이터로부터가장큰휘도값이존재하는인덱스획득
        /// </summary>
        /// <param name="arrWidth"></param>
        /// <param name="iRetIdx"></param>
        public static void getMaxValueInfo(List<stImageInfo> arrWidth, ref int iRetIdx)
        {
            // Keeps only the index from getMaxValueSurvey; the peak value and position it also
            // computes are dropped. normalArr refers to the caller's list itself. An empty list
            // yields 0.
            double dRetX = 0.0;
            double dRetY = 0.0;
            int iRet = 0;
            double maxV = 0;

            List<stImageInfo> resArr = new List<stImageInfo>();
            List<stImageInfo> normalArr = new List<stImageInfo>();
            normalArr = arrWidth;

            getMaxValueSurvey(normalArr, ref maxV, ref dRetX, ref dRetY, ref iRet);
            iRetIdx = iRet;
        }

        /// <summary>
        /// 서베이평가범위의피크센터를찾는다.
        /// </summary>
        /// <param name="arrWidth"></param>
        /// <param name="retValue"></param>
        /// <param name="retX"></param>
		/// <param name="retY"></param>
		/// <param name="retIdx"></param>
        public static void getMaxValueSurvey(List<stImageInfo> arrWidth, ref double retValue, ref double retX, ref double retY, ref int retIdx)
        {
            // The search starts from 0, so negative values never win: an all-negative or empty
            // list returns index 0, value 0 and position (0,0).
            stImageInfo sii;
            retX = 0.0;
            retY = 0.0;
            retIdx = 0;
            retValue = 0;

            for (int i = 0; i < arrWidth.Count; i++)
            {
                sii = arrWidth[i];

                // The <= test lets a later tie take over, so retIdx is the last index holding the
                // maximum. Example values 1, 3, 3: index 0 sets the position, index 1 replaces it,
                // and index 2 ties, so the position becomes the midpoint of entries 1 and 2 and
                // retIdx = 2.
                if (retValue <= sii.dValue)
                {
                    // Position (0,0) also means that nothing is recorded yet. If the current best
                    // sits at pixel (0,0), a later tie therefore replaces the position instead of
                    // averaging with it.
                    if (retX == 0 && retY == 0)	//데이터첫등록인경우
                    {
                        retX = sii.pPos.X;
                        retY = sii.pPos.Y;
                    }
                    else if (retValue == sii.dValue)
                    {
                        // Ties average pairwise, not evenly: tied X values 2, 4, 8 give (2+4)/2 =
                        // 3, then (3+8)/2 = 5.5, rather than 4.67.
                        retX = ((retX + sii.pPos.X) / 2);
                        retY = ((retY + sii.pPos.Y) / 2);
                    }
                    else
                    {
                        retX = sii.pPos.X;
                        retY = sii.pPos.Y;
                    }
                    retValue = sii.dValue;
                    retIdx = i;
                }
            }
        }

        /// <summary>
        /// HalfWidth위치를구한다.
        /// </summary>
        /// <param name="arrWidth"></param>
        /// <param name="halfValue"></param>
        /// <param name="maxIdx"></param>
        /// <param name="retHalfWidth"></param>
        public static void getHalfValueInfoSurvey(List<stImageInfo> arrWidth, double halfValue, int maxIdx, ref double retHalfWidth)
        {
            // Finds where the profile crosses halfValue on each side of the peak and turns those
            // crossings into a half-width measured in step index i. On each side, a pair of list
            // indices brackets the crossing; 999 marks an unset slot, and a side is kept only if
            // both slots are set. The side distances are interpolated linearly and averaged. With
            // no crossing found the result stays 0. maxIdx must be a valid index, because
            // arrWidth[maxIdx] is read.
            stImageInfo sii, sii_next;
            int[] iArrIdx = null;

            stImageInfo siiMax;
            System.Collections.ArrayList halfValInfo = new System.Collections.ArrayList();

            //최고점이전의첫행의데이터인덱서採取
            iArrIdx = new int[2];
            iArrIdx[0] = 999;
            iArrIdx[1] = 999;

            for (int i = 0; i < maxIdx; i++)
            {
                sii = arrWidth[i];

                // The left scan covers indices 0..maxIdx−1. Slot 0 follows the latest sample below
                // the level, and the first later sample above it closes the pair; samples above
                // the level before any below are skipped. A sample exactly at the level fills both
                // slots and ends the scan. Example values 1, 2, 6, 9 with the peak at index 3 and
                // level 4.5: slot 0 = 1, slot 1 = 2.
                if (sii.dValue < halfValue)
                {
                    iArrIdx[0] = i;
                }
                //Half값이상을처음만나면기억한다.
                else if (sii.dValue > halfValue)
                {
                    if (iArrIdx[0] == 999) continue;
                    else
                    {
                        iArrIdx[1] = i;
                        break;
                    }
                }
                else
                {
                    iArrIdx[0] = i;
                    iArrIdx[1] = i;
                    break;
                }
            }
            //획득한인덱스를기억
            if (iArrIdx[0] != 999 && iArrIdx[1] != 999) halfValInfo.Add(iArrIdx);

            //最高点以後の首行の?插受け取る
            iArrIdx = new int[2];
            iArrIdx[0] = 999;
            iArrIdx[1] = 999;
            for (int i = maxIdx; i < arrWidth.Count; i++)
            {
                // The right scan mirrors this from maxIdx onward. Slot 0 follows the latest sample
                // above the level, and the first later sample below it closes the pair, so the
                // peak itself normally opens it.
                sii = arrWidth[i];
                //두번째에피크포인터보다큰머리의데이터인덱서採取
                if (sii.dValue > halfValue)
                {
                    iArrIdx[0] = i;
                }
                else if (sii.dValue < halfValue)
                {
                    //HalfValue이하를처음만나면기억한다.
                    if (iArrIdx[0] == 999) continue;
                    else
                    {
                        iArrIdx[1] = i;
                        break;
                    }
                }
                else
                {
                    iArrIdx[0] = i;
                    iArrIdx[1] = i;
                    break;
                }
            }
            //획득한인덱스를기억
            if (iArrIdx[0] != 999 && iArrIdx[1] != 999) halfValInfo.Add(iArrIdx);

            //HalfWidth位置보정
            double diff_v;
            double half_pos;
            double dAddX;
            double dRatio = 0.0;
            retHalfWidth = 0.0;
            siiMax = arrWidth[maxIdx];
            string strPath = "";

            strPath = "HalfVal\tIdx\tX\tY\tData\tNextIdx\tX\tY\tData\tValueDiff\tHalfPos\tHalf";
            for (int i = 0; i < halfValInfo.Count; i++)
            {
                iArrIdx = (int[])halfValInfo[i];

                sii = arrWidth[iArrIdx[0]];
                sii_next = arrWidth[iArrIdx[1]];
                diff_v = sii_next.dValue - sii.dValue;
                half_pos = halfValue - sii.dValue;
                strPath = halfValue.ToString();
                strPath += "\t" + sii.i.ToString();
                strPath += "\t" + sii.pPos.X.ToString();
                strPath += "\t" + sii.pPos.Y.ToString();
                strPath += "\t" + sii.dValue.ToString();
                strPath += "\t" + sii_next.i.ToString();
                strPath += "\t" + sii_next.pPos.X.ToString();
                strPath += "\t" + sii_next.pPos.Y.ToString();
                strPath += "\t" + sii_next.dValue.ToString();
                strPath += "\t" + diff_v.ToString();
                strPath += "\t" + half_pos.ToString();

                //보정값
                dRatio = half_pos / diff_v;
                //기본값
                dAddX = (sii_next.i - sii.i);
                // Linear interpolation in step index puts the crossing at sii.i + (next.i −
                // sii.i)·(halfValue − a)/(b − a), and this side's half-width is its distance from
                // the peak's i. Example a = 2 at i = 3, b = 6 at i = 2, level 4, peak i = 0: the
                // ratio is 0.5, the crossing is at 2.5, and the distance is 2.5.
                dAddX = System.Math.Abs(sii.i - siiMax.i + dAddX * dRatio);
                strPath += "\t" + dAddX.ToString();
                //Half-WidthX = Max.x - [IdxA - (IdxA - IdxB) * (HalfWidthY-ValueA) / (ValueB-ValueA)]

                if (retHalfWidth == 0.0) retHalfWidth = dAddX;
                else
                {
                    // With at most two sides, this halving gives the mean of the two distances,
                    // e.g. 2.5 and 2.3 give 2.4. A single side is returned as it is.
                    retHalfWidth += dAddX;
                    //평균반영
                    retHalfWidth /= 2;
                }
                strPath += "\r\nAVE_Dist:" + dAddX.ToString();
            }
        }

        /// <summary>
        /// 계산을위한LorentzFunc计산
        /// </summary>
        /// <param name="arrWidth"></param>
        /// <param name="maxIdx"></param>
        /// <param name="halfWidth"></param>
        /// <returns></returns>
        public static double getLorentzFuncItem(List<stImageInfo> arrWidth, int maxIdx, double halfWidth)
        {
            // Estimates a Lorentzian amplitude. Each sample's value is divided by the unit-area
            // Lorentzian (γ/π)/(r² + γ²), where r is the sample's pixel distance from the peak
            // entry and γ = halfWidth, and the quotients are averaged. Example γ = 2 at the peak
            // (r = 0): the shape is 2/4/π ≈ 0.159, so a value of 10 contributes ≈ 62.8. halfWidth
            // = 0 makes the quotients infinite or NaN.
            double dRet = 0.0;
            stImageInfo pos = arrWidth[maxIdx];
            stImageInfo res;

            string test = "";

            test = "1\t2\t3\t4\t5\t6";
            for (int i = 0; i < arrWidth.Count; i++)
            {
                res = arrWidth[i];

                double a1 = getDistance2Point(res.pPos.X, res.pPos.Y, pos.pPos.X, pos.pPos.Y);
                a1 = System.Math.Pow(a1, 2);

                double a2 = System.Math.Pow(halfWidth, 2);

                double a3 = (halfWidth / (a1 + a2));

                double a4 = a3 / System.Math.PI;

                double a5 = (res.dValue / a4);

                test = a1.ToString();
                test += "\t" + halfWidth.ToString();
                test += "\t" + a2.ToString();
                test += "\t" + a3.ToString();
                test += "\t" + a4.ToString();
                test += "\t" + a5.ToString();

                dRet += a5;
            }

            // The division by the full count averages over every sample, the peak included. An
            // empty list never reaches this line, because arrWidth[maxIdx] throws first.
            dRet /= arrWidth.Count;

            return dRet;
        }

        /// <summary>
        /// 서베이ArcTan다항式근사
        /// </summary>
        /// <param name="arrWidth"></param>
        /// <param name="halfWidth"></param>
        /// <param name="alpha"></param>
        /// <param name="maxIdx"></param>
        /// <param name="arrRet"></param>
        public static void getApproximationData(List<stImageInfo> arrWidth, double halfWidth, double alpha, int maxIdx, ref List<stImageInfo> arrRet)
        {
            // Builds a Lorentzian model over the same positions: alpha·(1/π)·√h/(r² + h), where r
            // is the pixel distance from the peak entry and h = halfWidth. This matches
            // getLorentzFuncItem's shape with γ = √h, so h must be the square of that method's
            // width for the curves to agree. Example h = 4, r = 0, alpha = 62.8 gives ≈ 10. arrRet
            // is cleared and receives one entry per input, in input order.
            stImageInfo res;
            stImageInfo pos = arrWidth[maxIdx];

            arrRet.Clear();
            double dResult = 0.0;

            string test = "";

            test = "Idx\tX\tY\tData";
            for (int i = 0; i < arrWidth.Count; i++)
            {
                res = arrWidth[i];
                double a1 = getDistance2Point(res.pPos.X, res.pPos.Y, pos.pPos.X, pos.pPos.Y);
                a1 = System.Math.Pow(a1, 2);

                dResult = alpha * (((1 / System.Math.PI) * (System.Math.Sqrt(halfWidth) / (a1 + halfWidth))));
                res.dValue = dResult;

                test = res.i.ToString();
                test += "\t" + res.pPos.X.ToString();
                test += "\t" + res.pPos.Y.ToString();
                test += "\t" + res.dValue.ToString();

                arrRet.Add(res);
            }
        }

        /// <summary>
        /// 서베이GaussianIDEA근사
        /// </summary>
        /// <param name="arrWidth"></param>
        /// <param name="sigmaSqrt"></param>
        /// <param name="maxIdx"></param>
        /// <param name="arrRet"></param>
        public static void getGaussianData(List<stImageInfo> arrWidth, double sigmaSqrt, int maxIdx, ref List<stImageInfo> arrRet)
        {
            // Gaussian model: peak·exp(−r²/(2·sigmaSqrt)), where r² is the squared pixel distance
            // from the peak entry and the peak's own dValue is the amplitude, so sigmaSqrt acts as
            // σ². For a non-zero sigmaSqrt the model equals the measurement at maxIdx. Example r²
            // = 8, sigmaSqrt = 4 gives a factor of e^−1 ≈ 0.368. sigmaSqrt = 0 gives 0 away from
            // the peak and NaN at it.
            stImageInfo res;
            stImageInfo pos = arrWidth[maxIdx];

            double result = 0.0;

            arrRet.Clear();

            string test = "";

            test = "Idx\tX\tY\tData";
            for (int i = 0; i < arrWidth.Count; i++)
            {
                res = arrWidth[i];

                double a1 = System.Math.Pow(res.pPos.X - pos.pPos.X, 2) + System.Math.Pow(res.pPos.Y - pos.pPos.Y, 2);
                double a2 = -(a1 / (2 * sigmaSqrt));
                result = pos.dValue * System.Math.Exp(a2);
                res.dValue = result;

                test = res.i.ToString();
                test += "\t" + res.pPos.X.ToString();
                test += "\t" + res.pPos.Y.ToString();
                test += "\t" + res.dValue.ToString();

                arrRet.Add(res);
            }
        }

        /// <summary>
        /// 計算을위한평균MODEL값제작
        /// </summary>
        /// <param name="arrWidth"></param>
        /// <param name="sigmaSqr"></param>
        /// <param name="maxIdx"></param>
        /// <param name="refValue"></param>
        public static void modAverageCoordinate(List<double[]> arrWidth, double sigmaSqr, int maxIdx, ref double[] refValue)
        {
            // Each array holds a coordinate in element 0 and a value in element 3, so every array
            // needs at least four elements. Each entry is projected toward the centre as x −
            // √(2σ²·ln(p0/p)), where p0 is the value at maxIdx, and the mean goes into
            // refValue[0], which must exist. Example σ² = 2, p0 = 10, p = 10/e, x = 5: ln = 1,
            // root = 2, term = 3.
            double[] arrDTmp = null;
            double[] arrD = arrWidth[maxIdx];
            double dResult = 0;
            double dSum = 0.0d;

            for (int i = 0; i < arrWidth.Count; i++)
            {
                arrDTmp = arrWidth[i];

                // A non-positive value at either end leaves the term NaN, and so does p > p0,
                // which makes the root's argument negative. A single NaN makes the sum and the
                // mean NaN.
                double dTemp = double.NaN;
                if (arrD[3] > 0 && arrDTmp[3] > 0)
                {
                    dTemp = Math.Log(arrD[3]) - Math.Log(arrDTmp[3]);
                }
                double dLogTerm = dTemp;               // log(p/p0)
                double dSigRoot = 2 * sigmaSqr * dLogTerm;      // 2σ2LOG⇔p/p0⇔
                double dSquareRoot = Math.Sqrt(dSigRoot);       // √2σ2LOG⇔p/p0⇔
                double dTerm = arrDTmp[0] - dSquareRoot;         // x-√2σ2LOG⇔p/p0⇔ の計算

                dSum = dSum + dTerm;                            // 合計
            }

            // The mean is written into the coordinate element of refValue.
            dResult = dSum / arrWidth.Count;
            refValue[0] = dResult;
        }

        /// <summary>
        /// Deta_dTheta
        /// </summary>
        /// <param name="x_ie"></param>
        /// <param name="y_ie"></param>
        /// <param name="x_it"></param>
        /// <param name="y_it"></param>
        /// <param name="center_x"></param>
        /// <param name="center_y"></param>
        /// <param name="two_theta_e"></param>
        /// <returns></returns>
        public static double getDeltaTheta(double x_ie, double y_ie, double x_it, double y_it, double center_x, double center_y, double two_theta_e)
        {
            // Takes the atan of |(x_ie,y_ie)−(x_it,y_it)|·cos(2θ) over |(x_ie,y_ie)−centre| −
            // |(x_ie,y_ie)−(x_it,y_it)|·sin(2θ). two_theta_e is in radians and the result lies in
            // (−π/2, π/2). A zero denominator with a non-zero numerator gives ±π/2, since Atan
            // accepts infinity.
            double temp1 = getDistance2Point(x_ie, y_ie, x_it, y_it);

            double temp2 = temp1 * Math.Cos(two_theta_e);
            double temp3 = getDistance2Point(x_ie, y_ie, center_x, center_y) - temp1 * Math.Sin(two_theta_e);
            double result = Math.Atan(temp2 / temp3);

            return result;

        }


        /// <summary>
        /// Deta_L
        /// </summary>
        /// <param name="dSubDist"></param>
        /// <param name="dTwoTheta"></param>
        /// <param name="two_theta_t"></param>
        /// <param name="d_theta"></param>
        /// <param name="L0"></param>
        /// <returns></returns>
        public static double getDeltaL(double dSubDist, double dTwoTheta, double two_theta_t, double d_theta, double L0)
        {
            double temp1, temp2;

            // The result is dSubDist / tan(dTwoTheta) − L0, the distance getDistance's formula
            // derives for that radius and angle, minus L0. Example dSubDist 55.28, dTwoTheta
            // 0.5054 rad, L0 98 gives about 100 − 98 = 2.
            temp1 = Math.Tan(dTwoTheta);
            temp1 = dSubDist / temp1;

            temp2 = temp1 - L0;

            return temp2;
        }

        /// <summary>
        /// Deta_L'
        /// </summary>
        /// <param name="theory_rad">이론Rad</param>
        /// <param name="survey_rad">서베이Rad</param>
        /// <param name="d">격자φ!</param>
        /// <param name="base_dist">L0내이론校正距離用反경값</param>
        /// <returns></returns>
        public static double getDeltaL_(double theory_rad, double survey_rad, double d, double base_dist)
        {
            // Scales the radius difference by base_dist/theory_rad: with base_dist 100, theory_rad
            // 50 and survey_rad 51 the result is 2. theory_rad = 0 gives infinity or NaN.
            double temp1 = base_dist / theory_rad;

            double temp2 = temp1 * (survey_rad - theory_rad);

            return temp2;
        }

        //(b) x,y 해중心문제計산
        /// <summary>
        /// 計算중심
        /// </summary>
        /// <param name="flgX">	true: x 좌표산출;
        /// 						false: y 좌표산출
        ///</param>
        /// <param name="x_ie"></param>
        /// <param name="y_ie"></param>
        /// <param name="two_theta_t"></param>
        /// <param name="deltaTheta"></param>
        /// <param name="sectorAngle">방位角값</param>
        /// <param name="L0"></param>
        /// <param name="deltaL"></param>
        /// <returns></returns>
        public static double getCenterCalculation(bool flgX, double x_ie, double y_ie, double center, double two_theta_t, double deltaTheta, double sectorAngle, double L0, double deltaL)
        {
            double dResult = 0.0;
            // Subtracts the offset (L0 + deltaL)·tan(two_theta_t + deltaTheta), projected on the
            // azimuth, from x_ie using cos when flgX is true, or from y_ie using sin otherwise.
            // The two angles are radians and sectorAngle is degrees. Example: offset factor 100,
            // tan = 0.5, sector 0° gives x_ie − 50 for X and y_ie − 0 for Y.
            double temp1 = two_theta_t + deltaTheta;
            double tnea_ltemp1 = Math.Tan(temp1);
            double temp2 = L0 + deltaL;

            double temp3 = temp2 * tnea_ltemp1;
            double temp4 = 0.0;
            double dOpe = 0.0;

            sectorAngle = getRadianFromDegree(sectorAngle);
            if (flgX)
            {
                dOpe = Math.Cos(sectorAngle);
                temp4 = temp3 * dOpe;
                dResult = x_ie - temp4;
            }
            else
            {
                dOpe = Math.Sin(sectorAngle);
                temp4 = temp3 * dOpe;
                dResult = y_ie - temp4;
            }

            return dResult;
        }

        /// <summary>
        /// 라디안-디그리전환
        /// </summary>
        /// <param name="radian"></param>
        /// <returns></returns>
        public static double getDegreeFromRadian(double radian)
        {
            // Example: π/2 gives 90; getRadianFromDegree performs the inverse.
            double dRet = (radian * 180) / Math.PI;

            return dRet;
        }

        /// <summary>
        /// 디그리-라디안전환
        /// </summary>
        /// <param name="degree"></param>
        /// <returns></returns>
        public static double getRadianFromDegree(double degree)
        {
            double dRet = (degree * Math.PI) / 180;

            return dRet;
        }

        /// <summary>
        /// 차수左右를통해첫n정도를계산한라디안값획득
        /// </summary>
        /// <param name="posOwner"></param>
        /// <param name="posPartner"></param>
        /// <returns></returns>
        public static double getRadianFromPoint(Point posOwner, Point posPartner)
        {
            // Converts to PointF and defers to the PointF overload, so both overloads share one
            // formula.
            PointF posTmpOwner = new PointF((float)posOwner.X, (float)posOwner.Y);
            PointF posTmpPartner = new PointF((float)posPartner.X, (float)posPartner.Y);

            double dRet = getRadianFromPoint(posTmpOwner, posTmpPartner);

            return dRet;
        }

        /// <summary>
        /// 차수좌우를통해첫n정도를계산한라디안값획득
        /// </summary>
        /// <param name="posOwner"></param>
        /// <param name="posPartner"></param>
        /// <returns></returns>
        public static double getRadianFromPoint(PointF posOwner, PointF posPartner)
        {
            double dRet = 0.0;
            double t1 = posPartner.X - posOwner.X;
            double t2 = posPartner.Y - posOwner.Y;

            // Atan of the slope lies in (−π/2, π/2), so opposite directions give the same angle: a
            // partner at (+1,+1) or (−1,−1) from the owner both give π/4. Equal X with different Y
            // gives ±π/2, and equal points give NaN (0/0).
            dRet = Math.Atan(t2 / t1);

            return dRet;
        }

        /// <summary>
        /// 반경및픽셀좌표간비율로반경을타원²국각도획득
        /// </summary>
        /// <param name="radius">반경</param>
        /// <param name="dist">픽셀위치</param>
        /// <returns>타원²국각도</returns>
        public static double getCircleSlope(double radius, double dist)
        {
            //Radian=acos(중앙에서회전포인터가까운거리/중앙에서회전포인터끝거리)
            double dRet = 0.0;
            // acos(radius/dist) needs |radius/dist| ≤ 1; otherwise it returns NaN. Example radius
            // 5, dist 10: acos(0.5) = π/3 ≈ 1.047.
            dRet = radius / dist;
            dRet = (double)Math.Acos(dRet);

            return dRet;
        }

        /// <summary>
        /// 각도로좌표간거리계산
        /// </summary>
        /// <param name="x">x좌표</param>
        /// <param name="y">y좌표</param>
        /// <param name="theta">각도</param>
        /// <returns></returns>
        public static double getEllipseDist(double x, double y, double theta)
        {
            // Polar radius of an axis-aligned ellipse with semi-axes x and y at angle theta:
            // 1/√(cos²θ/x² + sin²θ/y²). Example x = 4, y = 2: θ = 0 gives 4 and θ = π/2 gives
            // about 2. Passing this result and the same theta to getEllipsePoint gives a point on
            // that ellipse about the origin.
            double t1 = Math.Cos(theta) / x;
            double t2 = Math.Sin(theta) / y;

            double t3 = Math.Pow(t1, 2.0) + Math.Pow(t2, 2.0);
            double t4 = 1 / t3;

            double result = Math.Sqrt(t4);

            return result;
        }

        /// <summary>
        /// 座標간거리를통해(x,y)좌표계산
        /// </summary>
        /// <param name="dist">中심으로부터거리</param>
        /// <param name="theta">각도</param>
        /// <param name="retPoint">계산좌표</param>
        public static void getEllipsePoint(double dist, double theta, ref PointF retPoint)
        {
            // Polar to Cartesian about the origin, not about any centre, so callers must add a
            // centre themselves. Example dist 4, θ = 0 gives (4, 0). Both values are narrowed to
            // float.
            retPoint = new PointF();

            double temp1 = dist * Math.Cos(theta);
            double temp2 = dist * Math.Sin(theta);

            retPoint.X = (float)temp1;
            retPoint.Y = (float)temp2;
        }

        public static double getR_AToOutputType(emOutputType emType, double dValue, double dDistance, double dWavelength)
        {
            // Turns dValue, in the form emType selects, into a radius. Q, S and d inputs are
            // reduced to an S value; θ = asin(S·λ/2) is then doubled, and the radius is tan(2θ)
            // times dDistance·10^7. TwoTheta skips to the last step after converting degrees to
            // radians. r only multiplies by 10^7. Unlisted types return 0.
            double dRet = 0.0;
            // Example S_A_1 with dValue 0.5, λ = 1, dDistance 1e-5: dDist = 100, θ = asin(0.25) ≈
            // 0.2527, 2θ ≈ 0.5054, tan ≈ 0.5528, result ≈ 55.28.
            double dDist = dDistance * Math.Pow(10, 7);

            double dTheta = 0.0;
            double dSValue = 0.0;
            double dD = 0.0;
            double dTemp = 0.0;

            bool bS = false;
            bool bTheta = false;

            switch (emType)
            {
                case emOutputType.Q_A_1:
                case emOutputType.Q_nm_1:
                    //반경abs。
                    dTemp = dValue;
                    // Q_nm_1 divides by 10 before the division by 2π; Q_A_1 goes straight to the
                    // 2π step.
                    if (emType == emOutputType.Q_nm_1) dTemp = convInvAToInvNM(dValue);
                    //반경abs。
                    dSValue = convSToQ(dTemp);
                    bS = true;
                    break;
                case emOutputType.S_A_1:
                    dSValue = dValue;
                    bS = true;
                    break;
                case emOutputType.S_nm_1:
                    // S_nm_1 divides by 10; in the cases below, d_A takes the reciprocal and d_nm
                    // multiplies by 10 before the reciprocal.
                    dSValue = convInvAToInvNM(dValue);
                    bS = true;
                    break;
                case emOutputType.d_A:
                    dSValue = convSToD(dValue);
                    bS = true;
                    break;
                case emOutputType.d_nm:
                    dTemp = convAToNM(dValue);
                    dSValue = convSToD(dTemp);
                    bS = true;
                    break;
                case emOutputType.TwoTheta:
                    dTheta = getRadianFromDegree(dValue);
                    bTheta = true;
                    break;
                case emOutputType.r:
                    // Neither flag is set for r, so this value is returned as it is and dDistance
                    // plays no part.
                    dRet = dValue * Math.Pow(10, 7);
                    break;
            }

            if (bS)
            {
                // If S·λ/2 lies beyond ±1, Asin returns NaN, which carries through to the radius.
                dD = convThetaToS(dSValue, dWavelength);
                dTheta = dD * 2;
                bTheta = true;
                bS = false;
            }

            if (bTheta)
            {
                dRet = convRToTwoTheta(dTheta, dDist);
                bTheta = false;
            }

            return dRet;
        }

        public static double getOutputTypeValueToR(emOutputType emType, double dR, double dDistance, double dWavelength)
        {
            // Reverses getR_AToOutputType for each listed type. dR over the scaled distance is
            // tan(2θ); Atan gives 2θ, and θ yields S = 2 sin θ/λ, Q = 4π sin θ/λ = 2π·S and d =
            // 1/S. The switch then undoes the unit scaling. Example dR ≈ 55.28, dDistance 1e-5, λ
            // = 1: θ ≈ 0.2527, S = 0.5, Q ≈ 3.14, d = 2. Unlisted types return 0.
            double dRet = 0.0;
            double dDist = dR / (dDistance * Math.Pow(10, 7));

            double dAtan = Math.Atan(dDist);
            double dTheta = dAtan / 2;
            double dSValue = convSToTheta(dTheta, dWavelength);

            double dQValue = convQToTheta(dTheta, dWavelength);
            double dDValue = convDtoS(dSValue);

            switch (emType)
            {
                case emOutputType.Q_A_1:
                    dRet = dQValue;
                    break;
                case emOutputType.Q_nm_1:
                    // Multiplying by 10 undoes the division by 10 in the forward path; S_nm_1
                    // below does the same.
                    dRet = convInvNMToInvA(dQValue);
                    break;
                case emOutputType.S_A_1:
                    dRet = dSValue;
                    break;
                case emOutputType.S_nm_1:
                    dRet = convInvNMToInvA(dSValue);
                    break;
                case emOutputType.d_A:
                    dRet = dDValue;
                    break;
                case emOutputType.d_nm:
                    dRet = convNMToA(dDValue);
                    break;
                case emOutputType.TwoTheta:
                    // TwoTheta returns 2θ in degrees, and r divides by 10^7 to match the forward
                    // multiplication.
                    dRet = getDegreeFromRadian(dAtan);
                    break;
                case emOutputType.r:
                    dRet = dR / Math.Pow(10, 7);
                    break;
            }

            return dRet;
        }

        public static double convInvAToInvNM(double dValue)
        {
            // convInvAToInvNM and convNMToA divide by 10, while convInvNMToInvA and convAToNM
            // multiply by 10, so each divider has a multiplying inverse.
            double dRet = dValue / 10;
            return dRet;
        }
        public static double convInvNMToInvA(double dValue)
        {
            double dRet = dValue * 10;
            return dRet;
        }
        public static double convAToNM(double dValue)
        {
            double dRet = dValue * 10;
            return dRet;
        }
        public static double convNMToA(double dValue)
        {
            double dRet = dValue / 10;
            return dRet;
        }
        public static double convQToS(double dS)
        {
            // Multiplies by 2π (0.5 becomes π); convSToQ divides by 2π, so the two undo each
            // other.
            double dQ = dS * 2 * Math.PI;

            return dQ;
        }
        public static double convSToQ(double dQ)
        {
            double dS = dQ / (2 * Math.PI);

            return dS;
        }
        public static double convQToTheta(double dTheta, double dWavelength)
        {
            // Computes 4π·sin θ/λ; with θ ≈ 0.2527 and λ = 1 this is ≈ 3.14.
            double dRet = 4 * Math.PI * Math.Sin(dTheta) / dWavelength;

            return dRet;
        }
        public static double convDtoS(double dS)
        {
            // Both convDtoS and convSToD take the reciprocal, so each is its own inverse; 0 gives
            // infinity.
            double dD = 1 / dS;

            return dD;
        }
        public static double convSToD(double dD)
        {
            double dS = 1 / dD;

            return dS;
        }
        public static double convThetaToS(double dS, double dWavelength)
        {
            // Returns the angle θ = asin(S·λ/2). convSToTheta below returns S = 2 sin θ/λ, so the
            // two invert each other while |S·λ/2| ≤ 1.
            double dTheta = Math.Asin((dS * dWavelength / 2));

            return dTheta;
        }
        public static double convSToTheta(double dTheta, double dWavelength)
        {
            double dS = 2 * Math.Sin(dTheta) / dWavelength;

            return dS;
        }
        public static double convTwoThetaToR(double dR, double dDistance)
        {
            double dRet = 0.0f;
            // Returns the angle atan(r/L). convRToTwoTheta returns the radius tan(angle)·L, so the
            // two invert each other for angles in (−π/2, π/2).
            dRet = Math.Atan(dR / dDistance);
            return dRet;
        }
        public static double convRToTwoTheta(double dTwoTheta, double dDistance)
        {
            double dRet = Math.Tan(dTwoTheta) * dDistance;
            return dRet;
        }

        public static double convQ_A_1ToOutputType(double dValue, emOutputType emType, double dDistance = 0.0f, double dWavelength = 0.0f)
        {
            // Per case: Q_A_1 returns the value and Q_nm_1 divides it by 10. S forms multiply by
            // 2π (after dividing by 10 for nm). d forms take the reciprocal (after multiplying by
            // 10 for nm) and then multiply by 2π. TwoTheta and r go from angle to θ, then to S = 2
            // sin θ/λ, then multiply by 2π. dDistance and dWavelength default to 0, and λ = 0
            // makes the last two cases divide by zero. Unlisted types return 0.
            double dRet = 0.0f;
            double dTemp = 0.0f;
            switch (emType)
            {
                case emOutputType.Q_A_1:
                    dRet = dValue;
                    break;
                case emOutputType.Q_nm_1:
                    dRet = convInvAToInvNM(dValue);
                    break;
                case emOutputType.S_A_1:
                    dRet = convQToS(dValue);
                    break;
                case emOutputType.S_nm_1:
                    dTemp = convInvAToInvNM(dValue);
                    dRet = convQToS(dTemp);
                    break;
                case emOutputType.d_A:
                    dTemp = convSToD(dValue);
                    dRet = convQToS(dTemp);
                    break;
                case emOutputType.d_nm:
                    dTemp = convAToNM(dValue);
                    dTemp = convSToD(dTemp);
                    dRet = convQToS(dTemp);
                    break;
                case emOutputType.TwoTheta:
                    dTemp = getRadianFromDegree(dValue);
                    // Halving turns 2θ into θ. Example 30° with λ = 1: θ ≈ 0.2618, S ≈ 0.5176,
                    // result ≈ 3.252.
                    dTemp /= 2;
                    dTemp = convSToTheta(dTemp, dWavelength);
                    dRet = convQToS(dTemp);
                    break;
                case emOutputType.r:
                    // Here dValue is treated as a radius: atan(dValue/dDistance) gives the angle,
                    // which is halved to θ. dDistance = 0 gives ±π/2 for a non-zero dValue.
                    dTemp = convTwoThetaToR(dValue, dDistance);
                    dTemp /= 2;
                    dTemp = convSToTheta(dTemp, dWavelength);
                    dRet = convQToS(dTemp);
                    break;
            }
            return dRet;
        }
        public static double convOutputTypeValueToQ_A_1(double dQ, emOutputType emType, double dDistance, double dWavelength)
        {
            // Reverses convQ_A_1ToOutputType case by case, replacing each step with its inverse in
            // reverse order. For example, d_nm divides by 2π, takes the reciprocal, then divides
            // by 10. TwoTheta divides by 2π, takes θ = asin(S·λ/2), doubles it and converts to
            // degrees, so 3.252 with λ = 1 gives back 30°. Unlisted types return 0.
            double dRet = 0.0f;
            double dTemp = 0.0f;
            switch (emType)
            {
                case emOutputType.Q_A_1:
                    dRet = dQ;
                    break;
                case emOutputType.Q_nm_1:
                    dRet = convInvNMToInvA(dQ);
                    break;
                case emOutputType.S_A_1:
                    dRet = convSToQ(dQ);
                    break;
                case emOutputType.S_nm_1:
                    dTemp = convSToQ(dQ);
                    dRet = convInvNMToInvA(dTemp);
                    break;
                case emOutputType.d_A:
                    dTemp = convSToQ(dQ);
                    dRet = convDtoS(dTemp);
                    break;
                case emOutputType.d_nm:
                    dTemp = convSToQ(dQ);
                    dTemp = convDtoS(dTemp);
                    dRet = convNMToA(dTemp);
                    break;
                case emOutputType.TwoTheta:
                    dTemp = convSToQ(dQ);
                    dTemp = convThetaToS(dTemp, dWavelength);
                    dTemp = 2 * dTemp;
                    dRet = getDegreeFromRadian(dTemp);
                    break;
                case emOutputType.r:
                    dTemp = convSToQ(dQ);
                    dTemp = convThetaToS(dTemp, dWavelength);
                    dTemp = 2 * dTemp;
                    // dDistance is used as given here, unlike the 10^7 scaling in
                    // getR_AToOutputType.
                    dRet = convRToTwoTheta(dTemp, dDistance);
                    break;
            }
            return dRet;
        }
    }
}
