/*
 * Computes statistics and header text for a set of loaded detector images. It also builds the
 * lists of pixel coordinates that the statistics are taken over. Callers fill m_ImgData, and can
 * set a rotation center in RESULT_DATA and a boolean exclusion mask in MASK_DATA. Every pixel
 * read, size, min/max and header comes from the first image, m_ImgData[0]. The coordinate methods
 * produce deduplicated, in-bounds pixel points on an ellipse or two-theta ring, and
 * getMeanVariance drops masked points from such a list before reducing it to mean, variance and
 * standard deviation. Most computing methods catch exceptions, store the message in ErrMsg and
 * return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.IO;
using System.Drawing;

namespace clsImgAggrPrj
{
    public class clsImgAggr : IDisposable
    {
        private const char IMG_MASK_SPLIT = '\t';
        
        /// <summary>
        /// Set only from caught exception messages and cleared only in the constructor, so it still
        /// holds the last failure's text after later calls succeed.
        /// </summary>
        private string _sErrMsg;
        public string ErrMsg { get { return _sErrMsg; } }

        /// <summary>
        /// Created in the constructor and nulled by Dispose. It holds the center written by
        /// setCircleCenter and read by getCircleCenter.
        /// </summary>
        public clsResultData RESULT_DATA;
        /// <summary>
        /// Indexed as [X, Y]; a true element excludes that pixel in getMeanVariance. It stays null
        /// unless a mask is passed to the constructor or setMaskData, and getMeanVariance then
        /// fails on its first point.
        /// </summary>
        public bool[,] MASK_DATA;
        public string MASK_NAME = "";

        /// <summary>画像データおよび計算結果保存リスト</summary>
        public List<clsImgData> m_ImgData;
        
        public bool[,] bMaskArr;

        private bool _bDebug;

        /// <summary>クラス初期化処理</summary>
        public clsImgAggr(clsConfigProcess cConfPrc = null, bool debug = false, bool[,] mask_data = null)
        {
            // m_ImgData is not created here, so it must be assigned before any method that reads
            // m_ImgData[0] is called.
            RESULT_DATA = new clsResultData();
            if (mask_data != null)
            {
                // Cloning copies the bool elements, so later edits to the caller's array do not
                // change this instance's mask.
                MASK_DATA = (bool[,])mask_data.Clone();
            }

            _bDebug = debug;
            _sErrMsg = "";
        }

        /// <summary>インスタンスを破棄する</summary>
        public void Dispose()
        {
            m_ImgData = null;
            RESULT_DATA = null;
            MASK_DATA = null;
            // Clearing the references first lets the forced collection reclaim the image data if
            // nothing else holds it.
            GC.Collect();
        }
        public clsImgAggr Clone()
        {
            // Shallow copy: the copy shares the same image list, mask arrays and result object as
            // this instance. setMaskData on either one only replaces that instance's field with a
            // new array.
            return (clsImgAggr)MemberwiseClone();
        }

        /// <summary>マスク画像データをセットする</summary>
        public void setMaskData(bool[,] mask_data)
        {
            // Copies the elements as the constructor does; a null argument throws here instead of
            // clearing the mask.
            MASK_DATA = (bool[,])mask_data.Clone();
        }

        /// <summary>回転中心をセットする</summary>
        public void setCircleCenter(double center_x, double center_y)
        {
            // The center is kept as float. For example, 0.1 comes back from getCircleCenter as
            // about 0.10000000149.
            RESULT_DATA.Center = new PointF((float)center_x, (float)center_y);
        }
        /// <summary>回転中心を取得する</summary>
        public void getCircleCenter(ref double center_x, ref double center_y)
        {
            center_x = RESULT_DATA.Center.X;
            center_y = RESULT_DATA.Center.Y;
        }
        /// <summary>画素値の最大値最小値を取得する</summary>
        public void getImgMaxMin(ref double retMax, ref double retMin)
        {
            // Only the first image's range is reported; an empty or unassigned m_ImgData throws,
            // and no catch applies here.
            retMin = ((clsImgData)m_ImgData[0]).DataMin;
            retMax = ((clsImgData)m_ImgData[0]).DataMax;
        }
        /// <summary>回転中心から最も遠い外縁までの画素数を取得する</summary>
        public long getCenterEdge(double x, double y)
        {
            long width = (long)((clsImgData)m_ImgData[0]).Width;
            long height = (long)((clsImgData)m_ImgData[0]).Height;
            // Takes its dimensions from the first image only.
            return getCenterEdge(x, y, width, height);
        }
        /// <summary>
        /// 回転中心から最も遠い外縁までの画素数を取得する
        /// (ユニットテスト用使用/画像読込みをせずに処理実行)
        /// </summary>
        public long getCenterEdge(double x, double y, long width, long height)
        {
            // Each entry is the rounded-up distance to one image corner: (0,0), (0,h-1), (w-1,0)
            // and (w-1,h-1). No pixel can be farther than the farthest corner. Example: width 100,
            // height 50, center (10,20) gives 23, 31, 92 and 94, so 94 is returned.
            double[] distArr = new double[4];
            double dist = 0.0;

            dist = Math.Sqrt(Math.Pow(x, 2.0) + Math.Pow(y, 2.0));
            distArr[0] = Math.Ceiling(dist);
            dist = Math.Sqrt(Math.Pow(x, 2.0) + Math.Pow(height - 1 - y, 2.0));
            distArr[1] = Math.Ceiling(dist);
            dist = Math.Sqrt(Math.Pow(width - 1 - x, 2.0) + Math.Pow(y, 2.0));
            distArr[2] = Math.Ceiling(dist);
            dist = Math.Sqrt(Math.Pow(width - 1 - x, 2.0) + Math.Pow(height - 1 - y, 2.0));
            distArr[3] = Math.Ceiling(dist);

            double max = distArr.Select(d => d).Max();
            return (long)max;
        }
        /// <summary>指定した座標配列から平均と分散を取得する</summary>
        /// <param name="crdArr">計算対象の座標配列</param>
        /// <param name="retAve">平均値</param>
        /// <param name="retVariance">分散</param>
        /// <param name="retStdDev">標準偏差</param>
        /// <returns>TRUE:OK, FALSE:NG</returns>
        public bool getMeanVariance(List<Point> crdArr, ref double retAve, ref double retVariance, ref double retStdDev)
        {
            // Returns population statistics (divide by N). Example: pixel values 2, 4, 6 give mean
            // 4, variance 8/3 ≈ 2.667 and standard deviation ≈ 1.633.
            bool ret = false;

            try
            {
                int pxCount = 0;
                double val = 0.0;
                // Outputs are zeroed first, so an exception part-way through leaves them at 0 or
                // partly computed while the method returns false.
                retAve = 0.0;
                retVariance = 0.0;
                retStdDev = 0.0;

                //マスクデータに引っかかった座標はリストから除く
                for (int iCrd = crdArr.Count - 1; iCrd >= 0; iCrd--)
                {
                    // The walk runs from the end so that RemoveAt does not shift entries not yet
                    // visited. Masked points are removed from the caller's own list, which stays
                    // trimmed after the call. A point outside the mask array throws, which is
                    // caught below.
                    if (MASK_DATA[crdArr[iCrd].X, crdArr[iCrd].Y])
                    {
                        crdArr.RemoveAt(iCrd);
                        continue;
                    }

                    //画素値を取得
                    double dVal = ((clsImgData)m_ImgData[0]).getImgData(crdArr[iCrd].X, crdArr[iCrd].Y);
                    val += dVal;
                    ++pxCount;
                }
                // An empty list, or one where every point is masked, makes this 0/0, so the method
                // returns true with NaN results.
                retAve = val / (double)pxCount;

                // The second pass reads the pixels again and squares each deviation from the mean
                // just computed. The list now holds only unmasked points, so Count equals pxCount.
                for (int iCrd = 0; iCrd < crdArr.Count; iCrd++)
                {
                    //画素値を取得
                    double dVal = ((clsImgData)m_ImgData[0]).getImgData(crdArr[iCrd].X, crdArr[iCrd].Y);
                    retVariance = retVariance + Math.Pow(dVal - retAve, 2.0);
                }
                retVariance = retVariance / (double)crdArr.Count;

                retStdDev = Math.Sqrt(retVariance);

                ret = true;
            }
            catch (Exception ex)
            {
                _sErrMsg = ex.Message;
            }

            return ret;
        }

        ///////////////////////////////////////////////////////////////////////////
        //以下は画像形式のファイルごとで取得するヘッダデータを処理毎に取り囲む処理
        //その為、画像ヘッダ取得処理に変更があった場合に変更する必要があるので注意が必要
        /// <summary>PILATUS検出器で得られた画像データのヘッダ文字列配列を返す</summary>
        private string[] getImageHeader(clsPilatusTif cPilatus)
        {
            // Turns each TIFF IFD entry that has a tag name into "# tag: value", where the value
            // is the string data or, if that is absent, the number in iData. Exact duplicate lines
            // are dropped, so a repeated tag is kept only when its value differs.
            List<string> retlst = new List<string>();
            retlst.Clear();
            string strLine = "";
            List<string> tifHeaderList = new List<string>();
            for (int i = 0; i < cPilatus.IFDInfoDatas.Length; ++i)
            {
                stIFDData tifStruct = cPilatus.IFDInfoDatas[i];
                if (tifStruct.stTag.sTag != null)
                {
                    strLine = "# " + tifStruct.stTag.sTag + ": ";
                    if (tifStruct.sData != null)
                    {
                        string strTif = "";
                        // Multi-line values begin on a new line and every non-blank line gets a
                        // "#" prefix. CR and CRLF are normalized to LF, NULs are removed and one
                        // trailing newline is cut. Example: "a\r\nb\r\n" becomes
                        // "\r\n#a\r\n#b\r\n". Strings without CRLF are appended unchanged.
                        if (tifStruct.sData.Contains("\r\n"))
                        {
                            strTif = "\r\n";
                            string strData = tifStruct.sData.Replace("\r\n", "\n");
                            strData = strData.Replace("\r", "\n");
                            strData = strData.Replace("\0", "");
                            if (strData.Substring(strData.Length - 1, 1).Equals("\n"))
                            {
                                strData = strData.Substring(0, strData.Length - 1);
                            }
                            string[] strQuote = strData.Split(new char[] { '\n' });
                            for (int c = 0; c < strQuote.Length; c++)
                            {
                                if (strQuote[c].Trim().Length > 0)
                                {
                                    strTif = strTif + "#" + strQuote[c] + "\r\n";
                                }
                            }
                        }
                        else
                        {
                            strTif += tifStruct.sData;
                        }
                        strLine += strTif;
                    }
                    else
                    {
                        strLine += tifStruct.iData.ToString();
                    }
                    int idx = retlst.IndexOf(strLine);
                    if (idx < 0)
                    {
                        retlst.Add(strLine);
                    }
                }
            }

            return retlst.ToArray();
        }
        /// <summary>RAXISで得られた画像データのヘッダ文字列配列を返す</summary>
        private string[] getImageHeader(clsRaxisImg cRaxis)
        {
            // Emits one "## Label: value" line per non-blank trimmed field, in this fixed order.
            // There is no try/catch, so an exception here reaches the caller of
            // getOutputHeaderLine.
            List<string> retlst = new List<string>();
            retlst.Clear();
            string strLine = "";
            if (cRaxis.m_cHeaderData.Name.Trim().Length > 0)
            {
                strLine = "## Device: " + cRaxis.m_cHeaderData.Name.Trim();
                retlst.Add(strLine);
            }
            if (cRaxis.m_cHeaderData.Version.Trim().Length > 0)
            {
                strLine = "## Version: " + cRaxis.m_cHeaderData.Version.Trim();
                retlst.Add(strLine);
            }
            if (cRaxis.m_cHeaderData.Crnm.Trim().Length > 0)
            {
                strLine = "## Crystal name: " + cRaxis.m_cHeaderData.Crnm.Trim();
                retlst.Add(strLine);
            }
            if (cRaxis.m_cHeaderData.Crsys.Trim().Length > 0)
            {
                strLine = "## Crystal system: " + cRaxis.m_cHeaderData.Crsys.Trim();
                retlst.Add(strLine);
            }
            if (cRaxis.m_cHeaderData.Spgr.Trim().Length > 0)
            {
                strLine = "## Space group: " + cRaxis.m_cHeaderData.Spgr.Trim();
                retlst.Add(strLine);
            }
            if (cRaxis.m_cHeaderData.Date.Trim().Length > 0)
            {
                strLine = "## Measurement Date: " + cRaxis.m_cHeaderData.Date.Trim();
                retlst.Add(strLine);
            }
            if (cRaxis.m_cHeaderData.Measurer.Trim().Length > 0)
            {
                strLine = "## Measurer: " + cRaxis.m_cHeaderData.Measurer.Trim();
                retlst.Add(strLine);
            }
            if (cRaxis.m_cHeaderData.Target.Trim().Length > 0)
            {
                strLine = "## Target: " + cRaxis.m_cHeaderData.Target.Trim();
                retlst.Add(strLine);
            }

            return retlst.ToArray();
        }
        /// <summary>PILATUS3,6で得られた画像データのヘッダ文字列配列を返す</summary>
        private string[] getImageHeader(clsPilatusCbf cPilCbf)
        {
            // Same pattern as the RAXIS header. The two numeric fields are included only when they
            // are zero or more, so a negative value acts as "not present". Device is written
            // without a label.
            List<string> retlst = new List<string>();
            retlst.Clear();
            string strLine = "";
            if (cPilCbf.m_cHeader.Version.Trim().Length > 0)
            {
                strLine = "## Version: " + cPilCbf.m_cHeader.Version.Trim();
                retlst.Add(strLine);
            }
            if (cPilCbf.m_cHeader.Detector.Trim().Length > 0)
            {
                strLine = "## Detector: " + cPilCbf.m_cHeader.Detector.Trim();
                retlst.Add(strLine);
            }
            if (cPilCbf.m_cHeader.Date.Trim().Length > 0)
            {
                strLine = "## Measurement Date: " + cPilCbf.m_cHeader.Date.Trim();
                retlst.Add(strLine);
            }
            if (cPilCbf.m_cHeader.PxSize.Trim().Length > 0)
            {
                strLine = "## PixelSize: " + cPilCbf.m_cHeader.PxSize.Trim();
                retlst.Add(strLine);
            }
            if (cPilCbf.m_cHeader.Device.Trim().Length > 0)
            {
                strLine = "## " + cPilCbf.m_cHeader.Device.Trim();
                retlst.Add(strLine);
            }
            if (cPilCbf.m_cHeader.ExposureTime.Trim().Length > 0)
            {
                strLine = "## Exposure Time: " + cPilCbf.m_cHeader.ExposureTime.Trim();
                retlst.Add(strLine);
            }
            if (cPilCbf.m_cHeader.ExposurePeriod.Trim().Length > 0)
            {
                strLine = "## Exposure Period: " + cPilCbf.m_cHeader.ExposurePeriod.Trim();
                retlst.Add(strLine);
            }
            if (cPilCbf.m_cHeader.Tau.Trim().Length > 0)
            {
                strLine = "## Tau: " + cPilCbf.m_cHeader.Tau.Trim();
                retlst.Add(strLine);
            }
            if (cPilCbf.m_cHeader.CountCutOff >= 0)
            {
                strLine = "## Count CutOff: " + cPilCbf.m_cHeader.CountCutOff.ToString();
                retlst.Add(strLine);
            }
            if (cPilCbf.m_cHeader.ThreshouldSetting.Trim().Length > 0)
            {
                strLine = "## Threshold Setting: " + cPilCbf.m_cHeader.ThreshouldSetting.Trim();
                retlst.Add(strLine);
            }
            if (cPilCbf.m_cHeader.GainSetting.Trim().Length > 0)
            {
                strLine = "## Gain Setting: " + cPilCbf.m_cHeader.GainSetting.Trim();
                retlst.Add(strLine);
            }
            if (cPilCbf.m_cHeader.N_excudedPixels >= 0)
            {
                strLine = "## N Excluded Pixels: " + cPilCbf.m_cHeader.N_excudedPixels.ToString();
                retlst.Add(strLine);
            }
            if (cPilCbf.m_cHeader.ExcludedPixels.Trim().Length > 0)
            {
                strLine = "## Excluded Pixels: " + cPilCbf.m_cHeader.ExcludedPixels.Trim();
                retlst.Add(strLine);
            }
            if (cPilCbf.m_cHeader.FlatField.Trim().Length > 0)
            {
                strLine = "## Flat Field: " + cPilCbf.m_cHeader.FlatField.Trim();
                retlst.Add(strLine);
            }
            if (cPilCbf.m_cHeader.TrimFile.Trim().Length > 0)
            {
                strLine = "## Trim File: " + cPilCbf.m_cHeader.TrimFile.Trim();
                retlst.Add(strLine);
            }
            if (cPilCbf.m_cHeader.RatecorrLutDirectory.Trim().Length > 0)
            {
                strLine = "## Ratecorr Lut Directory: " + cPilCbf.m_cHeader.RatecorrLutDirectory.Trim();
                retlst.Add(strLine);
            }

            return retlst.ToArray();
        }
        //上記取得処理にここまで
        ///////////////////////////////////////////////////////////////////////////

        /// <summary>画像データからヘッダ配列を返す</summary>
        /// <param name="iImgFlg">画像フラグ 1:Tiff, 2:Raxis, 3:Pilatus6M</param>
        /// <returns>ヘッダ行</returns>
        public List<string> getOutputHeaderLine(int iImgFlg)
        {
            // The flag selects which image class m_ImgData[0] is cast to. A flag that does not
            // match the first image's type throws InvalidCastException to the caller, and any flag
            // other than 1, 2 or 3 yields an empty list.
            List<string> retlst = new List<string>();
            List<string> arrLines = new List<string>();
            arrLines.Clear();
            if (iImgFlg == 1)
            {
                clsPilatusTif objTif = (clsPilatusTif)m_ImgData[0];
                arrLines = new List<string>(getImageHeader(objTif));
            }
            else if (iImgFlg == 2)
            {
                clsRaxisImg objRax = (clsRaxisImg)m_ImgData[0];
                arrLines = new List<string>(getImageHeader(objRax));
            }
            else if (iImgFlg == 3)
            {
                clsPilatusCbf objCbf = (clsPilatusCbf)m_ImgData[0];
                arrLines = new List<string>(getImageHeader(objCbf));
            }

            if (arrLines.Count > 0)
            {
                retlst.AddRange(arrLines);
            }

            return retlst;
        }

        /// <summary>
        /// 指定された中心座標から指定された半径上の座標を全てリストに追加して返す(非推奨)
        /// </summary>
        /// <param name="center">円の中心座標</param>
        /// <param name="width">画像の幅(X方向のPoint最大値)</param>
        /// <param name="height">画像の高さ(Y方向のPoint最大値)</param>
        /// <param name="radius">回転体半径(Von CXで算出)[pixel]</param>
        /// <param name="axisX">X軸半径(Von CXで算出)[pixel]</param>
        /// <param name="axisY">Y軸半径(Von CXで算出)[pixel]</param>
        /// <param name="retCrdArr">重複による除外をした座標リスト</param>
        /// <returns>TRUE:OK, FALSE:NG</returns>
        public bool getAllCoordinatesCircle(PointF center, long width, long height, double radius, double axisX, double axisY, ref List<Point> retCrdArr)
        {
            bool ret = false;
            double theta, pointX, pointY, pointDist;

            try
            {
                // The angle step gives 8·radius samples per turn, which places samples about π/4 ≈
                // 0.79 px apart along a circle of that radius. Example: radius 10 gives a step of
                // about 0.0785 rad and 80 samples. The radius sets only the sampling density; each
                // point's distance comes from the ellipse axes. A radius of 0 makes the step
                // infinite, so only θ = 0 is sampled.
                double rad = (2.0 * Math.PI) / (8.0 * radius);
                for (theta = 0.0; theta < 2.0 * Math.PI; theta = theta + rad)
                {
                    //楕円半径から回転体半径を取得
                    pointDist = clsSettingUtil.getEllipseDist(axisX, axisY, theta);

                    pointX = center.X + (pointDist * Math.Cos(theta));
                    pointY = center.Y + (pointDist * Math.Sin(theta));
                    Point drawP = new Point();
                    // Math.Round rounds halves to even here, so 2.5 becomes 2 and 3.5 becomes 4.
                    // The bounds check applies to the rounded pixel.
                    drawP.X = (int)Math.Round(pointX);
                    drawP.Y = (int)Math.Round(pointY);
                    //画像範囲内の点
                    if (0 <= drawP.X && drawP.X < width && 0 <= drawP.Y && drawP.Y < height)
                    {
                        int i;
                        // Points are appended to whatever retCrdArr already holds, and duplicates
                        // are checked against those existing entries too. Each check is a linear
                        // scan, so the cost grows with the square of the point count.
                        for (i = 0; i < retCrdArr.Count; i++)
                        {
                            if (drawP.X == retCrdArr[i].X)
                            {
                                if (drawP.Y == retCrdArr[i].Y)
                                {
                                    break;
                                }
                            }
                        }
                        if (i == retCrdArr.Count)
                        {
                            retCrdArr.Add(drawP);
                        }
                    }
                }

                ret = true;
            }
            catch (Exception ex)
            {
                _sErrMsg = ex.Message;
            }

            return ret;
        }
        /// <summary>
        /// 指定された座標から目的とするツーシータの半径上の座標を全てリストに追加して返す
        /// </summary>
        /// <param name="cSlope">傾き補正座標クラス</param>
        /// <param name="width">画像の幅(X方向のPoint最大値)</param>
        /// <param name="height">画像の高さ(Y方向のPoint最大値)</param>
        /// <param name="radius">回転体半径(Von CXで算出)[pixel]</param>
        /// <param name="retCrdArr">重複による除外をした座標リスト</param>
        /// <returns>TRUE:OK, FALSE:NG</returns>
        public bool getAllCoordinatesCircle(clsSlopeCoordinate cSlope, long width, long height, double radius, ref Point[] retCrdArr)
        {
            bool ret = false;
            // The output is set to null first, so on failure the caller gets null rather than a
            // partial array.
            retCrdArr = default(Point[]);
            List<Point> retLst = new List<Point>();

            //ツーシータ用の座標基準で使用する座標点分を出す(整数丸め無し)
            double dArg = radius * (cSlope.PxDist * cSlope.PxPitch);

            try
            {
                double dTT = cSlope.GetTwoTheta(dArg);

                // The point count is 8·radius truncated toward zero, matching the sampling density
                // of the ellipse overload. For example, radius 10.7 gives 85 points.
                Point[] arrTempPoints = cSlope.GetCoordinateArr(dArg, dTT / 2.0, (int)(8.0 * radius));

                for (int j = 0; j < arrTempPoints.Length; j++)
                {
                    //画像範囲内の点
                    if (0 <= arrTempPoints[j].X && arrTempPoints[j].X < width && 0 <= arrTempPoints[j].Y && arrTempPoints[j].Y < height)
                    {
                        // Point equality compares X and Y, so IndexOf finds repeated pixels.
                        // Unlike the first overload, this one starts from an empty list each call.
                        int iIdx = retLst.IndexOf(arrTempPoints[j]);
                        if (iIdx < 0)
                        {
                            retLst.Add(arrTempPoints[j]);
                        }
                    }
                }

                retCrdArr = retLst.ToArray();
                ret = true;
            }
            catch (Exception ex)
            {
                _sErrMsg = ex.Message;
            }

            return ret;
        }
    }
}
