/*
 * Holds the data behind plotting and subtraction. clsPlotParam keeps one integrated dataset's
 * settings and text metadata, its (Col1, Col2) points kept in Col1 order, four cached linear and
 * log ranges over those points, and category and counter-channel information. clsPlotData is one
 * point, and clsPlotEx with clsPlotExParam groups points for display. The condition classes carry
 * settings for the three subtraction types and share background, cell, samples and conversion
 * factor through a common base. clsDatAverageConditionInfo keeps averaged-file entries looked up
 * by file name. Many getters and setters copy arrays, lists or objects, so callers get snapshots
 * and hand over values rather than shared collections.
 */
using System;
using System.Windows.Forms;
using clsImgAggrPrj;
using System.Drawing;
using System.Collections.Generic;

namespace WAngler
{
	// 解析パラメータ管理クラス
	public class clsPlotParam : ICloneable
	{
		/// <summary>
		/// Placeholder that init gives every text field, so an unset value shows this marker
		/// instead of null.
		/// </summary>
		private const string DEF_STR = "---";

		//保有クラス
		private clsCounterCh m_cCh = null;
		/// <summary>
		/// Both counter-channel fields stay null until setChCount stores a copy; Clone copies them
		/// only when they are set.
		/// </summary>
		private clsCounterCh m_cDarkCh = null;

		//サンプルカテゴリ情報
		public clsCategoryDataAll CategoryData;
		//サンプル複数カテゴリ情報（サンプルを差し引くときに利用）
		public List<clsCategoryDataInfo> CategorySample;
		// 積算データ表示有無
		public Boolean PlotFlg { get; set; }
		// プロット解析方法
		public emPlotType PlotType { get; set; }
		// 差分演算有無
		public emSubtractType SubType { get; set; }
		// 第1列文字
		public string Col1st { get; set; }
		// 第2列文字
		public string Col2nd { get; set; }
		// 測定日時
		public string Date { get; set; }
		//検出器中心X座標
		public string CenterX { get; set; }
		//検出器中心Y座標
		public string CenterY { get; set; }
		// 波長
		public string Wavelength { get; set; }
		// カメラ長
		public string Distance { get; set; }
		// 横方向画素
		public string Horizontal { get; set; }
		// 縦方向画素
		public string Vertical { get; set; }
		// 積算データファイル
		public string FileName { get; set; }
		// 光路長指定有無
		public Boolean PsvFlg { get; set; }
		// 光路長(単位:mm)
		public double Psv { get; set; }
		// 常数(差分演算実行時に使う)
		public double Phi { get; set; }
		// 換算係数
		public double ConversionFactor { get; set; }
		// 換算係数種別
		public clsImgAggrPrj.emAbsBaseType ConversionFactorType { get; set; }
		// セル測定ファイル
		public string CellFile { get; set; }
		// セル測定係数
		public double CellMulti { get; set; }
		// バックグラウンド新定ファイル
		public string BackgroundFile { get; set; }
		// バックグラウンド測定係数
		public double BackgroundMulti { get; set; }
		// 試料測定ファイル
		public string SampleFile { get; set; }
		// 試料濃度
		public double SampleConc { get; set; }
		// 試料測定係数
		public double SampleMulti { get; set; }
		// 測定した施設の名称(PF,Spring-8)
		public string FacilityName { get; set; }
		// IO-Detectorの名称
		public string I0Name { get; set; }
		// Idle/I1-Detectorの名称
		public string I1Name { get; set; }
		// データの単位
		public emProcessUnit ProcessUnit { get; set; }
		//暗カウント
		private double m_dAbsDark = double.NaN;
		//空気カウント
		private double m_dAbsAir = double.NaN;
		//セルカウント
		private double m_dAbsCell = double.NaN;

		/// <summary>
		/// Like the dark, air and cell counts, this starts as NaN, and in this class only init and
		/// Clone write it.
		/// </summary>
		private double m_dAbsWater = double.NaN;
		//Col1最大最小値格納変数
		private clsDblRange m_cMaxMinX = new clsDblRange(double.NaN, double.NaN);
		//Col2最大最小値格納変数
		private clsDblRange m_cMaxMinY = new clsDblRange(double.NaN, double.NaN);

		//Col1最大最小値格納変数(対数)
		private clsDblRange m_cLogMaxMinX = new clsDblRange(double.NaN, double.NaN);
		//Col2最大最小格納変数(対数)
		private clsDblRange m_cLogMaxMinY = new clsDblRange(double.NaN, double.NaN);

		//差分演算元データファイル格納リスト
		private List<string> m_arrFile = new List<string>();

		// 色番号
		private int m_iColor = -1;

		//プロット格納配列
		private List<clsPlotData> m_arrData = new List<clsPlotData>();

		/// <summary>
		/// setMaxMin replaces all four ranges with new objects, so a range read earlier keeps its
		/// old bounds after the points change.
		/// </summary>
		public clsDblRange MaxMinX
		{
			get { return m_cMaxMinX; }
		}
		public clsDblRange MaxMinY
		{
			get { return m_cMaxMinY; }
		}
		public clsDblRange LogMaxMinX
		{
			get { return m_cLogMaxMinX; }
		}
		public clsDblRange LogMaxMinY
		{
			get { return m_cLogMaxMinY; }
		}
		/// <summary>
		/// Stays -1 until a caller assigns a colour number.
		/// </summary>
		public int Color
		{
			get { return m_iColor; }
			set { m_iColor = value; }
		}

		/// <summary>
		/// Returns a new array on each call, so editing it does not change the stored list;
		/// addFiles and setAllFile are the ways to write.
		/// </summary>
		public string[] Files
		{
			get { return m_arrFile.ToArray(); }
		}

		/// <summary>
		/// Same snapshot behaviour as Files; the points come out in Col1 order after setAllDatas or
		/// addDatas, unless sortDataCol2 has run since.
		/// </summary>
		public clsPlotData[] Datas
		{
			get { return m_arrData.ToArray(); }
		}

		/// <summary>
		/// Copies every property and private value: counter channels through the clsCounterCh copy
		/// constructor, ranges as new clsDblRange objects with the same bounds, and file and point
		/// lists as new lists. The list copy shares the clsPlotData objects, so changing a point's
		/// fields through one object is seen by the other. CategoryData and CategorySample are not
		/// copied, so the clone has them null until initCategory runs.
		/// </summary>
		public clsPlotParam Clone()
		{
			clsPlotParam cRetParam = new clsPlotParam();
			cRetParam.PlotFlg = PlotFlg;
			cRetParam.PlotType = PlotType;
			cRetParam.SubType = SubType;
			cRetParam.Col1st = Col1st;
			cRetParam.Col2nd = Col2nd;
			cRetParam.Date = Date;
			cRetParam.CenterX = CenterX;
			cRetParam.CenterY = CenterY;
			cRetParam.Wavelength = Wavelength;
			cRetParam.Distance = Distance;
			cRetParam.Horizontal = Horizontal;
			cRetParam.Vertical = Vertical;
			cRetParam.FileName = FileName;
			cRetParam.ProcessUnit = ProcessUnit;
			if (m_cCh != null)
			{
				cRetParam.m_cCh = new clsCounterCh(m_cCh);
			}
			if (m_cDarkCh != null)
			{
				cRetParam.m_cDarkCh = new clsCounterCh(m_cDarkCh);
			}
			cRetParam.PsvFlg = PsvFlg;
			cRetParam.Phi = Phi;
			cRetParam.Psv = Psv;
			cRetParam.ConversionFactor = ConversionFactor;
			cRetParam.ConversionFactorType = ConversionFactorType;
			cRetParam.CellFile = CellFile;
			cRetParam.CellMulti = CellMulti;
			cRetParam.BackgroundFile = BackgroundFile;
			cRetParam.BackgroundMulti = BackgroundMulti;
			cRetParam.SampleFile = SampleFile;
			cRetParam.SampleConc = SampleConc;
			cRetParam.SampleMulti = SampleMulti;
			cRetParam.FacilityName = FacilityName;
			cRetParam.I0Name = I0Name;
			cRetParam.I1Name = I1Name;
			cRetParam.m_dAbsDark = m_dAbsDark;
			cRetParam.m_dAbsAir = m_dAbsAir;
			cRetParam.m_dAbsCell = m_dAbsCell;
			cRetParam.m_dAbsWater = m_dAbsWater;
			cRetParam.m_cMaxMinX = new clsDblRange(m_cMaxMinX.Min, m_cMaxMinX.Max);
			cRetParam.m_cMaxMinY = new clsDblRange(m_cMaxMinY.Min, m_cMaxMinY.Max);
			cRetParam.m_cLogMaxMinX = new clsDblRange(m_cLogMaxMinX.Min, m_cLogMaxMinX.Max);
			cRetParam.m_cLogMaxMinY = new clsDblRange(m_cLogMaxMinY.Min, m_cLogMaxMinY.Max);
			if (m_arrFile != null)
			{
				cRetParam.m_arrFile = new List<string>(m_arrFile);
			}
			cRetParam.m_iColor = m_iColor;
			if (m_arrData != null)
			{
				cRetParam.m_arrData = new List<clsPlotData>(m_arrData);
			}
			return cRetParam;
		}

		/// <summary>
		/// Explicit interface member, so code holding an ICloneable gets the same typed copy, boxed
		/// as object.
		/// </summary>
		object ICloneable.Clone()
		{
			return this.Clone();
		}
		// コンストラクタ
		public clsPlotParam()
		{
			//初期化
			init();
		}

		//初期化
		private void init()
		{
			// Called only from the constructor. Text fields get DEF_STR, numbers 0, flags false,
			// and the four counts NaN; lists and ranges already get their values where they are
			// declared.
			PlotFlg = false;					    // 積算データ表示：無効
			PsvFlg = false;						    // 光路長有効フラグ：無効
			PlotType = emPlotType.None;				// プロット単位解析：無効
			SubType = emSubtractType.None;			// 差分演算：無効
			Col1st = DEF_STR;						// 第1列文字
			Col2nd = DEF_STR;						// 第2列文字
			Date = DEF_STR;						    // 測定日時
			CenterX = DEF_STR;                      // 中心座標X軸
			CenterY = DEF_STR;                      // 中心座標Y軸
			Wavelength = DEF_STR;					// 波長
			Distance = DEF_STR;					    // カメラ長
			Horizontal = DEF_STR;					// 横方向画素
			Vertical = DEF_STR;					    // 縦方向画素
			FileName = DEF_STR;					    // 積算データファイル
			ProcessUnit = emProcessUnit.None;       // データの単位(Q or ∂/∂Ω)
			m_cCh = null;                           // カウンタファイル情報(初期化)
			m_cDarkCh = null;                    // カウンタファイル情報(暗計数格納用)(初期化)
			Phi = 0.0;							    // 常数(差分演算実行時に使う)
			Psv = 0.0;							    // 光路長値
			ConversionFactor = 0.0;				    // 換算係数
			ConversionFactorType = 0;			    // 換算係数種別
			CellFile = DEF_STR;					    // 推定セル測定ファイル	
			CellMulti = 0.0;					    // 推定セル測定係数
			BackgroundFile = DEF_STR;				// 推定バックグラウンド測定ファイル
			BackgroundMulti = 0.0;				    // 推定バックグラウンド測定係数
			SampleFile = DEF_STR;					// 試料測定ファイル
			SampleConc = 0.0;                       // 試料濃度
			SampleMulti = 0.0;					    // 試料測定係数
			FacilityName = DEF_STR;				    // 施設名
			I0Name = DEF_STR;                       // I0検出器名称
			I1Name = DEF_STR;                       // I1検出器名。UVならidle検出器の名称
			m_dAbsDark = double.NaN;				//暗カウント
			m_dAbsAir = double.NaN;				    //空気カウント
			m_dAbsCell = double.NaN;				//セルカウント
			m_dAbsWater = double.NaN;             //水カウント
		}
		/// <summary>
		/// ファイル情報を追加する
		/// </summary>
		/// <param name="sFile">ファイル名</param>
		public void addFiles(string sFile)
		{
			// Recreates the list if it is null, then appends; duplicates and null names are stored
			// as given.
			if (m_arrFile == null)
			{
				m_arrFile = new List<string>();
			}
			m_arrFile.Add(sFile);
		}
		/// <summary>
		/// ファイル情報を上書きする
		/// </summary>
		/// <param name="arrFiles"></param>
        public void setAllFile(string[] arrFiles)
        {
            // Old entries are cleared first, so a null argument leaves the list empty; otherwise
            // the list is replaced by a copy of the array.
            m_arrFile.Clear();
            if (arrFiles != null)
                m_arrFile = new List<string>(arrFiles);
        }
        public void setAllDatas(clsPlotData[] arrDatas)
        {
        	// With a null array the points become empty but setMaxMin is not called, so the four
        	// ranges keep their previous bounds.
        	m_arrData.Clear();
            if (arrDatas != null)
            {
                m_arrData = new List<clsPlotData>(arrDatas);
            	// Sorts once and recalculates the ranges once for the whole new set.
            	sortDataCol1();
                setMaxMin();
            }
        }
        //列データ、データ格納Listを追加
        public void addDatas(clsPlotData cData)
        {
            if (m_arrData == null)
            {
            	m_arrData = new List<clsPlotData>();
            }
            // Each call re-sorts the whole list and rescans it, so adding n points one at a time
            // costs n sorts; setAllDatas does the same work once.
            m_arrData.Add(cData);
            sortDataCol1();
            setMaxMin();
        }

        //Col1数値ソート
        private void sortDataCol1()
        {
            // List.Sort is not stable, so points with equal Col1 keep no fixed order;
            // double.CompareTo puts NaN before every number, so NaN Col1 points come first.
            m_arrData.Sort(CompareCol1Data);
        }

        //Col１比較メソッド
        public static int CompareCol1Data(clsPlotData a, clsPlotData b)
        {
        	// Compares the Col1 values directly, so the sort order stays consistent.
        	return a.Col1.CompareTo(b.Col1);
        }
		
		/// <summary>
		/// Col2でデータリストをソート
		/// </summary>
		/// <param name="cRetParam"></param>
		public void sortDataCol2(ref clsPlotParam cRetParam)
        {
            // Reorders the stored list by Col2 ascending; the next addDatas or setAllDatas puts it
            // back in Col1 order.
            m_arrData.Sort(CompareCol2Data);
        }

        /// <summary>
        /// As with Col1, NaN Col2 values sort before all numbers.
        /// </summary>
        public static int CompareCol2Data(clsPlotData a, clsPlotData b)
        {
        	// Compares the Col2 values directly, so the sort order stays consistent.
        	return a.Col2.CompareTo(b.Col2);
        }

        //Col1,2最大最小値を設定する
        public void setMaxMin()
        {
        	// The starting values are the opposite extremes, so the first point replaces them. For
        	// points (1,10), (3,5), (2,7) the result is X 1..3 and Y 5..10.
        	double dMaxX = Double.MinValue;  //Col1最大値格納変数
        	double dMinX = Double.MaxValue;  //Col1最小値格納変数
        	double dMaxY = Double.MinValue;  //Col2最大値格納変数
            double dMinY = Double.MaxValue;  //Col2最小値格納変数
            //Col1、Col2最大最小値の変数を宣言
            double dLogMaxX = Double.MinValue;  //Col1最大値格納変数
            double dLogMinX = Double.MaxValue;  //Col1最小値格納変数
            double dLogMaxY = Double.MinValue;  //Col2最大値格納変数
            double dLogMinY = Double.MaxValue;  //Col2最小値格納変数
            // Reset first, so an empty list or a failed check ends with NaN bounds instead of
            // stale ones.
            m_cMaxMinX = new clsDblRange(double.NaN, double.NaN);
            m_cMaxMinY = new clsDblRange(double.NaN, double.NaN);
            m_cLogMaxMinX = new clsDblRange(double.NaN, double.NaN);
            m_cLogMaxMinY = new clsDblRange(double.NaN, double.NaN);
            for (int i = 0; i < m_arrData.Count; i++)
            {
            	if (dMaxX < m_arrData[i].Col1)
            	{
            		dMaxX = m_arrData[i].Col1;
            	}
            	if (dMinX > m_arrData[i].Col1)
            	{
            		dMinX = m_arrData[i].Col1;
            	}
            	if (dMaxY < m_arrData[i].Col2)
            	{
            		dMaxY = m_arrData[i].Col2;
            	}
            	if (dMinY > m_arrData[i].Col2)
            	{
                    dMinY = m_arrData[i].Col2;
            	}
				
                //Col1、Col2対数値の最大最小値
                if (clsCommonUtil.checkDoubleValueEnable(m_arrData[i].LogCol1))
                {
                	if (dLogMaxX < m_arrData[i].LogCol1)
                	{
                		dLogMaxX = m_arrData[i].LogCol1;
                	}
                    if (dLogMinX > m_arrData[i].LogCol1)
                	{
                		dLogMinX = m_arrData[i].LogCol1;
                	}
                }
                if (clsCommonUtil.checkDoubleValueEnable(m_arrData[i].LogCol2))
            	{
                    if (dLogMaxY < m_arrData[i].LogCol2)
                	{
                		dLogMaxY = m_arrData[i].LogCol2;
                	}
                    if (dLogMinY > m_arrData[i].LogCol2)
                	{
                	 	dLogMinY = m_arrData[i].LogCol2;
                	}
            	}
            }
            //無効値チェック
            if (clsCommonUtil.checkDoubleValueMaxMin(dMinX, true))
            {
            	dMinX = double.NaN;
            }
            if (clsCommonUtil.checkDoubleValueMaxMin(dMaxX, false))
            {
            	dMaxX = double.NaN;
            }
            if (clsCommonUtil.checkDoubleValueMaxMin(dMinY, true))
            {
            	dMinY = double.NaN;
            }
            if (clsCommonUtil.checkDoubleValueMaxMin(dMaxY, false))
            {
            	dMaxY = double.NaN;
            }
            if (clsCommonUtil.checkDoubleValueMaxMin(dLogMinX, true))
            {
                dLogMinX = double.NaN;
            }
            if (clsCommonUtil.checkDoubleValueMaxMin(dLogMaxX, false))
            {
                dLogMaxX = double.NaN;
            }
            if (clsCommonUtil.checkDoubleValueMaxMin(dLogMinY, true))
            {
                dLogMinY = double.NaN;
            }
            if (clsCommonUtil.checkDoubleValueMaxMin(dLogMaxY, false))
            {
                dLogMaxY = double.NaN;
            }
            //値が有効であれば格納
            if (clsCommonUtil.checkDoubleValueEnable(dMinX) && clsCommonUtil.checkDoubleValueEnable(dMaxX))
            {
            	m_cMaxMinX = new clsDblRange(dMinX, dMaxX);
            }
            if (clsCommonUtil.checkDoubleValueEnable(dMinY) && clsCommonUtil.checkDoubleValueEnable(dMaxY))
            {
            	m_cMaxMinY = new clsDblRange(dMinY, dMaxY);
            }
			
			//log値の場合も同様
            if (clsCommonUtil.checkDoubleValueEnable(dLogMinX) && clsCommonUtil.checkDoubleValueEnable(dLogMaxX))
            {
                m_cLogMaxMinX = new clsDblRange(dLogMinX, dLogMaxX);
            }
            if (clsCommonUtil.checkDoubleValueEnable(dLogMinY) && clsCommonUtil.checkDoubleValueEnable(dLogMaxY))
            {
                m_cLogMaxMinY = new clsDblRange(dLogMinY, dLogMaxY);
            }
        }
        /// <summary>
        /// An existing CategoryData is kept, but CategorySample is emptied on every call. A Sample
        /// call to setAverage therefore needs entries added to CategorySample after this runs.
        /// </summary>
        public void initCategory()
        {
            //初期化が無効であるなら
            if (CategoryData == null)
            {

                //共通カテゴリ情報を生成
                CategoryData = new clsCategoryDataAll();
            }
            if (CategorySample == null)
            {
                //サンプル用カテゴリリスト情報
                CategorySample = new List<clsCategoryDataInfo>();
            }
            //データリスト初期化
            CategorySample.Clear();
        }
        /// <summary>
        /// Finds the category entry for emCat, creates one if that slot is empty, and writes it
        /// back to the same slot. Dark, Air, Cell and Background live in CategoryData, and Sample
        /// lives at iIndex in CategorySample.
        /// </summary>
        public void setAverage(emFileCategory emCat, double dAverage, double dAve0 = -1, double dAve1 = -1, int iIndex = 0)
        {
            clsCategoryDataInfo cCategoryData = null;

            // The fixed categories read CategoryData, which initCategory creates. Sample reads
            // CategorySample[iIndex], which throws ArgumentOutOfRangeException when iIndex is not
            // below the list count. Any other category leaves cCategoryData null and takes the
            // create path.
            switch (emCat)
            {
                case emFileCategory.Dark:
                    {
                        //暗データを取得
                        cCategoryData = CategoryData.DarkData;

                    }
                    break;
                case emFileCategory.Air:
                    {
                        //空気データを取得
                        cCategoryData = CategoryData.AirData;
                    }
                    break;
                case emFileCategory.Cell:
                    {
                        //セルデータを取得
                        cCategoryData = CategoryData.CellData;
                    }
                    break;
                case emFileCategory.Background:
                    {
                        //Bkデータを取得
                        cCategoryData = CategoryData.BackgroundData;
                    }
                    break;
                case emFileCategory.Sample:
                    {
                        //サンプルデータ取得
                        cCategoryData = CategorySample[iIndex];
                    }
                    break;
            }

            //値が未設定なら
            if (cCategoryData == null)
            {
                //新規カテゴリ情報を生成
                cCategoryData = new clsCategoryDataInfo();
                // A new entry gets its category and an id made from the enum's integer value
                // through getDisitNumPadding.
                cCategoryData.Category = emCat;
                //idは2桁数値で設定
                cCategoryData.Id = clsCommonUtil.getDisitNumPadding(((int)emCat).ToString(), "0", 2);
            }

            //サンプルの場合
            if (((int)emCat).Equals((int)emFileCategory.Sample))
            {
                //指定位置の値を削除して
                CategorySample.RemoveAt(iIndex);
                //値を差し替え
                CategorySample.Insert(iIndex, cCategoryData);
            }
            else
            {
                //共通カテゴリ情報を更新
                CategoryData.setCategoryDataInfo(emCat, cCategoryData);
            }

        }
        /// <summary>
        /// Stores a copy, so later changes to the caller's object do not reach this one; bDark
        /// chooses the dark-count slot over the normal one.
        /// </summary>
        public void setChCount(bool bDark, clsCounterCh cCh)
        {

            if (bDark)
            {
                m_cDarkCh = new clsCounterCh(cCh);
            }
            else
            {
                m_cCh = new clsCounterCh(cCh);
            }
        }
	}
	//クラスここまで

	// プロットデータクラス
	public class clsPlotData : ICloneable
	{
		// Col1の列の値
		public double Col1 { get; set; }
		// Col1の列の値（対数）
		public double LogCol1 { get; set; }
		// Col2の列の値
		public double Col2 { get; set; }
		// Col2の列の値（対数）
		public double LogCol2 { get; set; }
		// SE(全てデフォルトが0で顕在化しない)
		public double Se { get; set; }

		/// <summary>
		/// All five fields are doubles, so the copy is fully independent.
		/// </summary>
		public clsPlotData Clone()
		{
			return new clsPlotData()
			{
				Col1 = Col1,
				LogCol1 = LogCol1,
				Col2 = Col2,
				LogCol2 = LogCol2,
				Se = Se
			};
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}
		// コンストラクタ
		public clsPlotData()
		{
			Col1 = 0;
			// The log values start as NaN, not 0, so a point without logs does not widen the log
			// ranges in setMaxMin.
			LogCol1 = Double.NaN;
			Col2 = 0;
			LogCol2 = Double.NaN;
			Se = 0;
		}
	}

	// 表示データクラス
	public class clsPlotEx : ICloneable
	{
		// 出力時番号
		public int iId = 0;
		// 抽出時値
		public double dExcerptVal = 0;
		// データ最大値
		public double dMaxY = 0;
		// データ最小値
		public double dMinY = 0;
		// プロット1行目の値
		public string s1stCol = "";
		// プロットデータ格納用クラス配列
		public List<clsPlotExParam> arrParam = new List<clsPlotExParam>();

		/// <summary>
		/// The list is new but holds the same clsPlotExParam objects; use their Clone when
		/// independent entries are needed.
		/// </summary>
		public clsPlotEx Clone()
		{
			return new clsPlotEx()
			{
				iId = iId,
				s1stCol = s1stCol,
				dExcerptVal = dExcerptVal,
				dMaxY = dMaxY,
				dMinY = dMinY,
				arrParam = new List<clsPlotExParam>(arrParam)
			};
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		// 値のクリア
		public void Clear()
		{
			// Resets the values and empties the list, but leaves iId as it was.
			s1stCol = "---";
			dExcerptVal = 0;
			dMaxY = 0;
			dMinY = 0;
			arrParam.Clear();
		}
	}
	// 表示データクラス格納用クラス
	public class clsPlotExParam : ICloneable
	{
		// ソートID
		public string sId = "";
		// 表示データ別LABEL
		public string sName = "";
		// 表示データファイル
		public string sFileName = "";
		// 積算データ
		public clsPlotData cData = new clsPlotData();
		// 差分演算元積算データ(差分演算はなしで初期化)
		public bool bPlot = false;
		// 差分演算元ファイル(差分演算はnullで初期化)
		public string[] arrFile = null;

		/// <summary>
		/// A deep copy: arrFile gets its own array (a null one stays null) and cData is cloned.
		/// </summary>
		public clsPlotExParam Clone()
		{
			clsPlotExParam cRetParam = new clsPlotExParam();
			cRetParam.sId = sId;
			cRetParam.bPlot = bPlot;
			cRetParam.sName = sName;
			cRetParam.sFileName = sFileName;
			if (arrFile != null)
			{
				cRetParam.arrFile = new string[arrFile.Length];
				Array.Copy(arrFile, cRetParam.arrFile, arrFile.Length);
			}
			cRetParam.cData = this.cData.Clone();
			return cRetParam;
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}
	}

	// 差分条件クラス
	// 3点差分する条件の格納クラス
	public class clsSubtractConditionBaseInfo
	{
		//出力フォルダ
		public string Output { get; set; }
		//バックグラウンドファイル情報
		protected clsSubtractFileInfo m_cBackground;
		//セルファイル情報
		protected clsSubtractFileInfo m_cCell;
		// 定義タイプ(必須項目)
		protected emSubtractType m_emSubType;
		// 差分演算種別外部参照
		public clsSubtractFileInfo Background
		{
			get { return m_cBackground; }
			set { m_cBackground = value; }
		}
		public clsSubtractFileInfo Cell
		{
			get { return m_cCell; }
			set { m_cCell = value; }
		}
		// 換算係数
		public double ConversionFactor { get; set; }
		// 換算係数種別
		public clsImgAggrPrj.emAbsBaseType ConversionFactorType { get; set; }
		//サンプルファイル情報
		protected List<clsSubtractSample> m_arrSample = new List<clsSubtractSample>();
		public clsSubtractSample[] Samples
		{
			get { return m_arrSample.ToArray(); }
			// Null empties the stored list; any other array is copied into a new list, so later
			// edits to the caller's array have no effect.
			set
			{
				if (value == null)
				{
					m_arrSample.Clear();
					return;
				}
				m_arrSample = new List<clsSubtractSample>(value);
			}
		}
		//初期化メソッドClass名を引数
		public clsSubtractConditionBaseInfo(emSubtractType emSubType)
		{
			//値を初期化
			m_emSubType = emSubType;
			// Output starts empty and the factor at 0; Background and Cell stay null until
			// setBackground, setCell or their properties assign them.
			Output = "";
			this.ConversionFactor = 0.0;
			ConversionFactorType = 0;

		}
		//デストラクタ
		~clsSubtractConditionBaseInfo()
		{
			m_cBackground = null;       // バックグラウンドを初期化
			m_cCell = null;             // セルを初期化
			m_arrSample = null; // サンプルを初期化
		}

		// バックグラウンド設定
		public void setBackground(string sFile, double dMulti)
		{
			// Each call replaces the whole file info; the -1 is passed through as given.
			m_cBackground = new clsSubtractFileInfo(sFile, -1, dMulti);
		}

		// セル設定
		public void setCell(string sFile, double dMulti)
		{
			m_cCell = new clsSubtractFileInfo(sFile, -1, dMulti);
		}
	}
    //IUO(3)演算条件ファイル保持用クラス
    public class clsSubtractCondition3Info : clsSubtractConditionBaseInfo
    {
    	//サンプル測定時データ
    	public string SampleCounterNo { get; set; }
    	//施設情報
    	private clsFacility m_cFacility = null;
    	public clsFacility Facility
    	{
    		get { return m_cFacility; }
    		set
    		{
    			if (value == null)
    			{
    				m_cFacility = null;
    				return;
    			}
    			// Stores a clone, so the caller's clsFacility can change later without affecting
    			// this condition; null clears it.
    			m_cFacility = value.Clone();
    		}
    	}
    	//counterの格納リスト
    	private List<string> m_arrCounterFile = new List<string>();
    	// カウンタ数[0],[1]
    	private clsCounterFile[] m_arrColCounter = new clsCounterFile[2];
    	
		// カウンタファイル情報[0]
		public clsCounterFile ColCounter0
		{
			// The getter returns the stored object, while the setter stores a clone; ColCounter1
			// follows the same rule for the other array slot.
			get
			{
				return m_arrColCounter[0];
			}
			set
			{
				if (value == null)
				{
					m_arrColCounter[0] = null;
					return;
				}
				m_arrColCounter[0] = value.Clone();
			}
		}
		// カウンタファイル情報[1]
		public clsCounterFile ColCounter1
		{
			get
			{
				return m_arrColCounter[1];
			}
			set
			{
				if (value == null)
				{
					m_arrColCounter[1] = null;
					return;
				}
				m_arrColCounter[1] = value.Clone();
			}
		}
		public string[] CounterFile
		{
			// Returns a new array each call; setCounterFiles is the only way to write.
			get { return m_arrCounterFile.ToArray(); }
		}
    	//初期化メソッド
    	public clsSubtractCondition3Info()
    		: base(emSubtractType.Subtract_3)
    	{
    		SampleCounterNo = "";
    	}
    	//デストラクタ
    	~clsSubtractCondition3Info()
    	{
    	}

        //counterリストを登録
        public void setCounterFiles(string[] arrFile)
        {
            // Null empties the list; otherwise the list is replaced by a copy of the array.
            if (arrFile == null)
            {
                m_arrCounterFile.Clear();
                return;
            }
            m_arrCounterFile = new List<string>(arrFile);
        }
    }
	
    //3(Chk未使用)条件ファイル保持用クラス
    public class clsSubtractCondition2Info : clsSubtractConditionBaseInfo
    {
    	//光路長有効フラグ
    	public bool PsvFlg { get; set; }
    	//光路長値
    	public double Psv { get; set; }
    	//調整パラメータ
    	public double Phi{ get; set; }
    	//施設情報
    	private clsFacility m_cFacility = null;
    	/// <summary>
    	/// Same clone-on-set rule as in clsSubtractCondition3Info.
    	/// </summary>
    	public clsFacility Facility
    	{
    		get { return m_cFacility; }
    		set
    		{
    			if (value == null)
    			{
    				m_cFacility = null;
    				return;
    			}
    			m_cFacility = value.Clone();
    		}
    	}
    	//counterの格納リスト
    	private List<string> m_arrCounterFile = new List<string>();
    	// カウンタ数[0],[1]
    	private clsCounterFile[] m_arrColCounter = new clsCounterFile[2];
    	
		// カウンタファイル情報[0]
		public clsCounterFile ColCounter0
		{
			get
			{
				return m_arrColCounter[0];
			}
			set
			{
				if (value == null)
				{
					m_arrColCounter[0] = null;
					return;
				}
				m_arrColCounter[0] = value.Clone();
			}
		}
		// カウンタファイル情報[1]
		public clsCounterFile ColCounter1
		{
			get
			{
				return m_arrColCounter[1];
			}
			set
			{
				if (value == null)
				{
					m_arrColCounter[1] = null;
					return;
				}
				m_arrColCounter[1] = value.Clone();
			}
		}
		public string[] CounterFile
		{
			get { return m_arrCounterFile.ToArray(); }
		}
    	//初期化メソッド
    	public clsSubtractCondition2Info()
    		: base(emSubtractType.Subtract_2)
    	{
    		PsvFlg = false;
    		Psv = 0.0;
    		Phi = 0.0;
    	}
    	//デストラクタ
    	~clsSubtractCondition2Info()
    	{
    	}
    	// 調整パラメータを設定
    	public void setPhi()
    	{
    		// サンプルパラメータは共通なので、[0]のみを参照する
    		double dConc = Samples[0].Conc;
    		// Needs at least one sample, because Samples[0] on an empty array throws
    		// IndexOutOfRangeException. The first sample's concentration scales the path length:
    		// Conc 10 and Psv 2 give 1 - 20/1000 = 0.98. Call it again after Psv or the samples
    		// change, because Phi is stored, not recomputed.
    		this.Phi = 1.0 - ((dConc * this.Psv) / 1000.0);
    	}
        //counterリストを登録
        public void setCounterFiles(string[] arrFile)
        {
            if (arrFile == null)
            {
                m_arrCounterFile.Clear();
                return;
            }
            m_arrCounterFile = new List<string>(arrFile);
        }
    }

    //空条件ファイル格納クラス(同時作業支援)
    public class clsSubtractCondition1Info : clsSubtractConditionBaseInfo
    {
    	//初期化
    	public clsSubtractCondition1Info()
    		: base(emSubtractType.Subtract_1)
    	{
    	}
    }

	//ここから同時作業支援
	// 重ね書きファイルを解析するクラス
	public class clsDatAverageConditionInfo
	{
      
		//出力フォルダ
		public string OutputDir { get; set; }
		//入力フォルダ
		public string InputDir { get; set; }
		//重ね書きファイルリスト
		private List<clsDatAverageItem> m_arrDatAve;
		//重ね書きファイルの出力結果取得
		public clsDatAverageItem[] DatAveData
		{
			// The list is created by the first setData call, so read this only after at least one
			// setData.
			get { return m_arrDatAve.ToArray(); }
		}
		//初期化
		public clsDatAverageConditionInfo()
		{
			this.OutputDir = "";
			this.InputDir = "";
		}
		//データ追加、入力ファイルが無い場合は、Listに追加
		public void setData(string sDatAveFile, string[] arrFile)
		{
			if (m_arrDatAve == null)
			{
				m_arrDatAve = new List<clsDatAverageItem>();
			}
			
			//ファイルの検索結果を次に保存する
			int intPos = searchData(sDatAveFile);
			clsDatAverageItem cItem = null;
			if (intPos < 0)
			{
				// The new Id is the list count before adding, so with two entries the new one gets
				// Id 2.
				cItem = new clsDatAverageItem(m_arrDatAve.Count, sDatAveFile, arrFile);
				m_arrDatAve.Add(cItem);
			}
			else
			{
				//置き換えても値は同じだが、必ず格納する
				cItem = m_arrDatAve[intPos];
				cItem.FileName = sDatAveFile;
				cItem.setFile(arrFile);
				// Removing and inserting the same object at intPos keeps its place in the list.
				m_arrDatAve.RemoveAt(intPos);
				m_arrDatAve.Insert(intPos, cItem);
			}
		}
		
		//ファイルリストから一致するファイル名を削除する
		public void deleteData(string sDatAveFile)
		{
			// Nothing happens when the name is not found; later entries move up one place but keep
			// their Id.
			int intPos = searchData(sDatAveFile);
			if (intPos >= 0)
			{
				m_arrDatAve.RemoveAt(intPos);
			}
		}
		//ファイルリストから一致する情報を検索する。見つかった場合はその位置を、見つからなかった場合は-1を返す
		public int searchData(string sDatAveFile)
		{
			int intPos = -1;
			if (m_arrDatAve != null)
			{
				//一致するファイル名をリストの先頭から検索
				for (int i = 0; i < m_arrDatAve.Count; i++)
				{
					// string.Equals compares ordinally and is case-sensitive, and sDatAveFile must
					// not be null because Equals is called on it.
					if (sDatAveFile.Equals(m_arrDatAve[i].FileName))
					{
						//最初のファイルを見つけたら終了する
						intPos = i;
						break;
					}
				}
			}
			return intPos;
		}
	}
	//重ね書きファイルを解析するためのID値
	public class clsDatAverageItem
	{
		//ID値
		private int m_iId;
		public int Id
		{
			get { return m_iId; }
            set { m_iId = value; }
		}
		//重ね書きファイル名
		private string m_sFileName = "";
		public string FileName
		{
			get { return m_sFileName; }
			set { m_sFileName = value; }
		}
		//重ね書きファイル情報
		private List<string> m_arrAveFile = new List<string>();
		public string[] AveFile
		{
			get { return m_arrAveFile.ToArray(); }
		}
		//初期化
		public clsDatAverageItem()
		{
		}
		public clsDatAverageItem(int iId, string sName, string[] arrAveFile)
		{
			this.m_iId = iId;
			this.m_sFileName = sName;
			// Copies the given array into the item's own list.
			m_arrAveFile = new List<string>(arrAveFile);
		}
		//デストラクタ
		~clsDatAverageItem()
		{
			m_arrAveFile.Clear();
			m_arrAveFile = null;
		}
		
		//重ね書きファイル情報を設定
		public void setFile(string[] arrFile)
		{
			// Clears the old names first, so the item ends with exactly the given files.
			m_arrAveFile.Clear();
			m_arrAveFile.AddRange(arrFile);
		}
	}
	//同時作業支援値
	public struct stAverageAutorunInfo
	{
		//実行モード(Normal or Passive)
		public emAutorunMode emMode;
		//測定地点(Number)
		public double dPoint;
		//出力先フォルダ
		public string sOutputPath;
		//セル
		public string sCellFile;
		/// <summary>
		/// Multiplier applied with sCellFile; dBackgroundMulti plays the same part for
		/// sBackgroundFile.
		/// </summary>
		public double dCellMulti;
		//バックグラウンド
		public string sBackgroundFile;
		public double dBackgroundMulti;
		//換算係数(係数種別)
		public emAbsBaseType emConversionFactorType;
		public double dConversionFactor;
		//出力ファイル名
		public string sPrefix;
		//IUO
		public string sSampleCounterNo;
		public string sFacilityId;
		public string sCol0Id;
		public string sCol1Id;

		//初期化
		public stAverageAutorunInfo(
			emAutorunMode emEntMode = emAutorunMode.Normal,
			double dEntPoint = -1.0,
			string sEntOutputPath = "",
			string sEntCellFile = "",
			double dEntCellMulti = 1.0,
			string sEntBackgroundFile = "",
			emAbsBaseType emEntConversionFactorType = default(emAbsBaseType),
			double dEntConversionFactor = 1.0,
			string sEntPrefix = "",
			string sEntSampleCounterNo = "",
			string sEntFacilityId = "",
			string sEntCol0Id = "",
			string sEntCol1Id = ""
			)
		{
			//実行モード(Normal or Passive)
			emMode = emEntMode;
			//測定地点(Number)
			dPoint = dEntPoint;
			//出力先フォルダ
			sOutputPath = sEntOutputPath;
			//セル
			sCellFile = sEntCellFile;
			// This constructor runs only when at least one argument is passed. new
			// stAverageAutorunInfo() uses the implicit parameterless struct constructor, so every
			// field is zero or null, with dCellMulti at 0 rather than 1.0.
			dCellMulti = dEntCellMulti;
			//バックグラウンド
			sBackgroundFile = sEntBackgroundFile;
			// There is no parameter for this field, so it is always 1.0 after this constructor.
			dBackgroundMulti = 1.0;
			//換算係数(係数種別)
			emConversionFactorType = emEntConversionFactorType;
			//換算係数
			dConversionFactor = dEntConversionFactor;
			//出力ファイル名
			sPrefix = sEntPrefix;
			//同時作業支援専用パラメータ(IUO)
			sSampleCounterNo = sEntSampleCounterNo;
			// The three ids are stored as given, with an empty string when they are left out.
			sFacilityId = sEntFacilityId;
			sCol0Id = sEntCol0Id;
			sCol1Id = sEntCol1Id;
		}
	}
}
