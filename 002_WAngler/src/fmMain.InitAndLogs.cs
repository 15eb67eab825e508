/*
 * Builds and reads the refine-calibration and mask parts of the main form: it fills combo boxes
 * from the loaded configuration, creates one row of d controls per calibrant order inside pnlD,
 * and turns the user's choices into the shared fields REFINE_CALIBRAION, ARR_REFINE_CALI_D,
 * REFINE_CALI_SECTOR and BEFORE_CALI_PARAM. fSetCaliItemCount must run before
 * fSetEnableCalibrantInfo, because the second reads the myD_ control arrays the first creates, and
 * fSetRefCalibrationInfo clears the shared fields before refilling them. Other helpers filter
 * paired theory and survey points, load an image and optional mask into CLS_SETUP and the picture
 * control, check mask entries, and write log lines into a list the caller passes in.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using clsImgAggrPrj;
using System.Drawing;
using System.Drawing.Imaging;

// =========================================================================
namespace WAngler
{
	/// <summary>
	/// winAngler_メインフォーム
	/// </summary>
	public partial class fmMain : clsInvisibleForm
	{
		/// <summary>
		/// コンボアイテム初期化(DetectorType)
		/// </summary>
		/// <param name="cmbModel">対象Combo</param>
		/// <param name="FileType">FileTypeのId</param>
		private void fInitDetectorType( ComboBox cmbModel, string FileType )
		{
			// The combo is emptied and its text reset to DEF_STR first, so an empty FileType or
			// one with no matching Id leaves an empty combo with no selection.
			cmbModel.Items.Clear();
			cmbModel.Text = DEF_STR;

			if( FileType.Length > 0 )
			{
				// Every FileType entry whose Id matches adds its detector types, so two entries
				// with the same Id would add their items twice.
				for( int i = 0; i < CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType.Count; i++ )
				{
					if( FileType.Equals( CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType[i].Id ) )
					{
						clsGuiUtil.BeginUpdate( cmbModel );
						for( int j = 0; j < CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType[i].DetectorType.Count; j++ )
						{
							clsDetectorType clsItem = CLS_SETUP.CLS_CONF_PRC.DETECTOR_INFO.FileType[i].DetectorType[j];
							// For example, Width 1024 and Height 512 give the suffix "
							// (1024x512)", shown as "Name (1024x512)".
							string strSize = " (" + clsItem.Width.ToString() + "x" + clsItem.Height.ToString() + ")";
							// idを取得してCustomならWidthとHeightを非表示にする
							string strId = CLS_SETUP.CLS_CONF_PRC.getDetectorTypeId( clsItem.Id );
							// When the mapped id equals CODE_CUSTOM the size suffix is dropped,
							// and the item shows only the detector name.
							if( strId.Equals( CLS_SETUP.CLS_CONF_PRC.CODE_CUSTOM ) )
							{
								strSize = "";
							}
							string strName = clsItem.Name + strSize;
							cmbModel.Items.Add( strName );
						}
						clsGuiUtil.EndUpdate( cmbModel );
					}
				}
			}
			// Nothing is selected afterwards, even when items were added, so a selection has to be
			// made by the user or by the caller.
			cmbModel.SelectedIndex = -1;
		}
		// コンポーネント定義===================
		// 検量線calibrant
		// dパネル
		// リストボックス初期化============================================================
		public void fSetCaliItemCount()
		{
			// The combo index is used directly as an index into the Calibrant list, so the combo
			// items must be in the same order as that list.
			int iSel = cmbCalibrant.SelectedIndex;

			clsGuiUtil.BeginUpdate( pnlD );
			// Old rows are removed so that repeated calls replace the rows instead of adding more.
			// When nothing is selected the panel stays empty, but the myD_ arrays still hold the
			// controls from the previous call.
			pnlD.Controls.Clear(); // 項目初期化

			if( iSel >= 0 )
			{
				clsCalibrantItem clsCalibrant = CLS_SETUP.CLS_CONF_PRC.CALIBRANT_INFO.Calibrant[ iSel ];
				int iCnt = clsCalibrant.Count;

				// The five arrays run in parallel: index i in each of them belongs to the same
				// row, and fSetEnableCalibrantInfo reads them by that index.
				myD_Ckbs = new CheckBox[iCnt];
				myD_Values = new NumericUpDown[iCnt];
				myD_Widths = new NumericUpDown[iCnt];
				myD_lblWidths = new Label[iCnt];
				myD_Backs = new Panel[iCnt];

				// 初期化
				vsbChb.Minimum = 0;
				// The scroll bar covers one step per row and is shown only when there are more
				// than five rows, which matches its LargeChange of 5.
				vsbChb.Maximum = iCnt - 1;
				vsbChb.LargeChange = 5;
				vsbChb.SmallChange = 1;
				vsbChb.Value = 0;
				vsbChb.Visible = false;
				if( iCnt > 5 ) // 項目制御スクロールバー
				{
					vsbChb.Visible = true;
					vsbChb.Enabled = true;
				}

				for( int i = 0; i < iCnt; i++ )
				{
					// パネル
					int j = i + 1;

					myD_Backs[ i ] = new Panel();
					myD_Backs[ i ].Name = "pnlBack" + j.ToString();
					myD_Backs[ i ].Width = 200;
					myD_Backs[ i ].Height = BACKPANEL_HEIGHT;
					// Rows are stacked down the panel: row i starts at y = BACKPANEL_HEIGHT * i,
					// so row 3 sits three row-heights below the top.
					myD_Backs[ i ].Location = new Point( 2, myD_Backs[ i ].Height * i );

					// 検量線を使用するかのチェック
					myD_Ckbs[ i ] = new CheckBox();
					myD_Ckbs[ i ].Name = "ckbD" + j.ToString();
					// Labels are 1-based ("d1=", "d2=", ...) because j = i + 1.
					myD_Ckbs[ i ].Text = "d" + j.ToString() + "=";
					// Each row starts checked, so every order is used until the user unchecks it.
					myD_Ckbs[ i ].Checked = true;
					myD_Ckbs[ i ].AutoSize = true;
					myD_Ckbs[ i ].Location = new Point( 4, 4 );

					// 値

					myD_Values[ i ] = new NumericUpDown();
					myD_Values[ i ].Name = "ntbD_Value" + j.ToString();
					// With decimal.MaxValue as the maximum there is no practical upper limit. The
					// minimum of 0 means a negative value cannot be entered.
					myD_Values[ i ].Maximum = decimal.MaxValue;
					myD_Values[ i ].Minimum = 0;
					myD_Values[ i ].Width = 70;
					myD_Values[ i ].TextAlign = HorizontalAlignment.Right;
					myD_Values[ i ].DecimalPlaces = 5;
					myD_Values[ i ].Increment = 0.1m;
					// The starting value is the calibrant's d divided by the row number. For
					// example, d = 6 gives 6, 3 and 2 for rows 1 to 3, shown with five decimal
					// places.
					myD_Values[ i ].Value = (decimal)(clsCalibrant.d / j);
					myD_Values[ i ].Location = new Point( 52, 4 );
					// Both numeric boxes in the row share the same Enter and Leave handlers from
					// clsGuiUtil.
					myD_Values[ i ].Enter += clsGuiUtil.control_Enter;
					myD_Values[ i ].Leave += clsGuiUtil.ntb_Leave;

					// Width
					myD_lblWidths[ i ] = new Label();
					myD_lblWidths[ i ].Name = "lblWidth" + j.ToString();
					myD_lblWidths[ i ].Text = "+/-";
					myD_lblWidths[ i ].AutoSize = true;
					myD_lblWidths[ i ].Location = new Point( 125, 7 );

					myD_Widths[ i ] = new NumericUpDown();
					myD_Widths[ i ].Name = "ntbD_Width" + j.ToString();
					myD_Widths[ i ].Maximum = decimal.MaxValue;
					myD_Widths[ i ].Minimum = 0;
					myD_Widths[ i ].Width = 45;
					// Each row's width box starts at 15 and moves in whole steps of 1.
					myD_Widths[ i ].Value = 15;
					myD_Widths[ i ].Increment = 1;
					myD_Widths[ i ].TextAlign = HorizontalAlignment.Right;
					myD_Widths[ i ].Location = new Point( 150, 4 );
					myD_Widths[ i ].Enter += clsGuiUtil.control_Enter;
					myD_Widths[ i ].Leave += clsGuiUtil.ntb_Leave;

					// The child controls are placed by position inside their back panel, so each
					// row can be moved as a single unit.
					myD_Backs[ i ].Controls.Add( myD_Ckbs[ i ] );
					myD_Backs[ i ].Controls.Add( myD_lblWidths[ i ] );
					myD_Backs[ i ].Controls.Add( myD_Values[ i ] );
					myD_Backs[ i ].Controls.Add( myD_Widths[ i ] );
				}
				// All back panels are added in one AddRange call while the panel's update is
				// suspended.
				pnlD.Controls.AddRange( myD_Backs );
			}
			clsGuiUtil.EndUpdate( pnlD );
			pnlD.Refresh();
		}
		// Disable検量線指定参照==========================================================
		private void fSetEnableCalibrantInfo( )
		{
			List<stRefineCalibrantInfo> stArrData = new List<stRefineCalibrantInfo>();

			stArrData.Clear();

			// This depends on fSetCaliItemCount having filled the myD_ arrays. The order stored
			// for each checked row is i + 1, which matches its "d(i+1)=" label.
			for( int i = 0; i < myD_Backs.Count(); i++ )
			{
				if( myD_Ckbs[i].Checked )
				{// 使用する検量線を配列へ格納する
					// RefineCalibrant作成
					stRefineCalibrantInfo stInfo = new stRefineCalibrantInfo( 
																 true,
																 ( i + 1 ),
																 decimal.ToDouble( myD_Values[ i ].Value ),
																 (int)myD_Widths[i].Value,
																 1.0d );
					// Only checked rows are collected, and each starts with a rate of 1.0, which
					// is replaced below.
					stArrData.Add( stInfo );
				}
			}
			// dを固定で追加する
			if( ckbAdd.Checked )
			{
				// The extra fixed d takes its order from ntbD_AddN, so it can repeat the order of
				// a checked row.
				stRefineCalibrantInfo stInfoAdd = new stRefineCalibrantInfo( true, (int)ntbD_AddN.Value, decimal.ToDouble( ntbD_Add.Value ), (int)ntbD_AddW.Value, 1.0d );
				stArrData.Add( stInfoAdd );
			}

			//Dnの昇順に並び替えて、1,..,2とリネームする。フラグは変えない
			if( stArrData.Count > 0 )
			{
				// Dnを昇順に並び替える
				fSetSortN( ref stArrData );

				// 1:2のRateになるように再度計算を行います。
				// 1/(total-1)してx*1でずらしていく
				double d = 1.0d;
				// Rates run evenly from 1.0 to 2.0. With 4 entries, d = 1/3 gives 1.0, 1.333,
				// 1.667 and then 2.0 for the last. With 2 entries, d stays 1.0 and gives 1.0 and
				// 2.0. A single entry is also the last one, so it gets 2.0.
				if( stArrData.Count > 2 )
				{
					d = 1.0d / ( stArrData.Count - 1 );
				}

				for( int i = 0; i < stArrData.Count; i++ )
				{
					// Each element is read, changed, then written back at the same index with
					// RemoveAt and Insert, so the list keeps the new rate and its order does not
					// change.
					stRefineCalibrantInfo st = stArrData[i];

					if( i == ( stArrData.Count - 1 ) )
					{
						st.dRate = 2.0d;
					}
					else
					{
						st.dRate = 1.0d + ( d * i );
					}
					stArrData.RemoveAt( i );
					stArrData.Insert( i, st );
				}
				// The list is copied into the shared field. When nothing was collected the field
				// is not touched, and it stays as fSetRefCalibrationInfo cleared it.
				ARR_REFINE_CALI_D = new List<stRefineCalibrantInfo>( stArrData );
			}

		}
		private void fSetSortN( ref List<stRefineCalibrantInfo> arrCal )
		{
			// List.Sort is not stable, so entries with the same n, such as a checked row and the
			// extra d, can end up in either order.
			arrCal.Sort( ( a, b ) => a.n.CompareTo( b.n ) );
		}
		//Next2key==========================================================================
		// 配列にフォーム操作情報格納
		private void fSetRefCalibrationInfo( )
		{
			// 初期化
			REFINE_CALIBRAION.bCenter = false;
			// All flags are reset before being read from the form, so any option left unchecked
			// ends up false.
			REFINE_CALIBRAION.bDistance = false;
			REFINE_CALIBRAION.bTilts = false;
			REFINE_CALIBRAION.bWaveLength = false;

			// The d list and the sector are cleared here, so an empty selection leaves nothing
			// from a previous run.
			ARR_REFINE_CALI_D.Clear();
			REFINE_CALI_SECTOR = 0;

			// 動作設定

			// Center
			REFINE_CALIBRAION.bCenter = ckbRefBC.Checked;
			// Slope
			REFINE_CALIBRAION.bTilts = ckbRefTilts.Checked;
			// Wavelength
			if( ckbRefWL.Checked )
			{
				// Wavelength and distance are set from their radio buttons only when ckbRefWL is
				// checked. Otherwise both stay false.
				REFINE_CALIBRAION.bWaveLength = rdbWavelength.Checked;
				// Distance
				REFINE_CALIBRAION.bDistance = rdbDistance.Checked;
			}

			// セクター
			REFINE_CALI_SECTOR = (int)ntbSector.Value;

			// 検量線を使用するか
			fSetEnableCalibrantInfo();

			// The parameter boxes are set back to black text when a new refinement is prepared.
			ntbCenterX.ForeColor = Color.Black;
			ntbCenterY.ForeColor = Color.Black;
			ntbDistance.ForeColor = Color.Black;
			ntbWaveLength.ForeColor = Color.Black;
			ntbHorizontal.ForeColor = Color.Black;
			ntbVertical.ForeColor = Color.Black;

			// The current box values are saved as BEFORE_CALI_PARAM last, after all settings have
			// been read.
			fSetBefCaliParam();
		}
		/// <summary>
		/// 使用できる座標のみとする
		/// </summary>
		private void fJudgeEnableCoordinate( ref List<clsCalibrationCycleInfo> retArrTeory, ref List<clsCalibrationCycleInfo> retArrSurvey )
		{
			// 画像サイズ外はNo使用
			for( int i = 0; i < retArrSurvey.Count; i++ )
			{
				// The two lists are paired by index, so retArrTeory must be at least as long as
				// retArrSurvey. A disabled theory point also disables its survey point.
				if( retArrTeory[i].bEnable == false )
				{
					retArrSurvey[i].bEnable = false;
					continue;
				}
				// Bounds come from the first loaded image. For a width of 1024, X is inside when 0
				// <= X < 1024, and a point outside disables both lists at that index.
				int imgw = (int)CLS_SETUP.CLS_IMG_OPE.m_ImgData[ 0 ].Width;
				int imgh = (int)CLS_SETUP.CLS_IMG_OPE.m_ImgData[ 0 ].Height;
				// 画像外
				if( retArrSurvey[i].pfPos.X < 0 || retArrSurvey[i].pfPos.X >= imgw ||
					retArrSurvey[i].pfPos.Y < 0 || retArrSurvey[i].pfPos.Y >= imgh )
				{
					// 画像外ならarrSurveyとarrTeoryの両方No使用する
					retArrSurvey[i].bEnable = false;
					retArrTeory[i].bEnable = false;
					continue;
				}
				// Each point that passes the bounds check is written to the console.
				Console.WriteLine( "x=" + retArrSurvey[i].pfPos.X.ToString() + " y=" + retArrSurvey[i].pfPos.Y.ToString() );
			}

			// 似非戦動作の反対側解析はしてはいけない
			// 画像サイズ外の判定が出来ていないので、一つにつき反対側にも同様に存在するかで判定する
			for( int i = 0; i < retArrSurvey.Count; i++ )
			{
				// In the second pass each enabled point needs an enabled partner at the opposite
				// angle. For example, 90 needs 270, and 270 needs (450 % 360) = 90. Angles are
				// compared for exact equality.
				if( !retArrSurvey[i].bEnable )
				{
					continue;
				}
				// 反対側の角度
				double ang = ( retArrSurvey[i].dAngle + 180.0d ) % 360.0d;
				//反対側の角度を検索する
				// 角度が一致し、m_stArraySurveyフレグが立っているもの
				int oppNum = 0;

				for( oppNum = 0; oppNum < retArrSurvey.Count; oppNum++ )
				{
					if( retArrSurvey[oppNum].dAngle == ang && retArrSurvey[oppNum].bEnable == true )
					{ // 反対側で存在するので、同様に測定数とする
						break;
					}
				}
				// When the search runs off the end, no partner exists and both lists are disabled
				// at that index. Points disabled earlier in this pass no longer count as partners
				// for later points, so list order affects the result.
				if( oppNum >= retArrSurvey.Count )
				{
					// 反対側が存在しない場合は対象外とし、
					retArrSurvey[i].bEnable = false;
					retArrTeory[i].bEnable = false;
				}
			}



		}
		// 水晶棒管理==========================================================================
		private void fSetEnableMskModRange( )
		{
			// The modify button is enabled only when at least one mask range exists, and it is
			// changed only while the button is visible.
			bool bSet = false;
			if( ARR_MASK_RANGE.Count > 0 )
			{
				bSet = true;
			}
			if( btnMskModRange.Visible ) {
				btnMskModRange.Enabled = bSet;
			}
		}
		private void fSetDataMskRange( stRangePoint stData )
		{
			// The left boxes take the range's start corner and the right boxes take its last
			// corner.
			ntbMskLeftX.Value = stData.pStart.X;
			ntbMskLeftY.Value = stData.pStart.Y;
			ntbMskRightX.Value = stData.pLast.X;
			ntbMskRightY.Value = stData.pLast.Y;
		}

		/// <summary>
		/// サンプル画像表示
		/// </summary>
		/// <param name="cSample">対象カテゴリデータ</param>
		/// <returns>成否</returns>
		private bool fLoadImage( clsCategoryDataInfo cSample, string mask = "" )
		{
			// False is returned if the image or the requested mask fails to load, before any
			// display state changes.
			bool bRet = false;

			// The form is repainted before the image load starts.
			Refresh();
			ulong iImgWidth;
			ulong iImgHeight;

			bool bOpenFlg = false;

			// The single sample is wrapped in an array because loadImgData takes the category
			// array by ref.
			List<clsCategoryDataInfo> arr = new List<clsCategoryDataInfo>();
			arr.Add( cSample );
			clsCategoryDataInfo[] cArrSmp = arr.ToArray();
			if( CLS_SETUP.loadImgData( cSample.Files, false, m_cCategoryData, "Display", null, -1, 0, 0, 0, ref CLS_SETUP.CLS_IMG_OPE, ref cArrSmp, null ) )
			{
				iImgWidth = CLS_SETUP.CLS_IMG_OPE.m_ImgData[ 0 ].Width;
				iImgHeight = CLS_SETUP.CLS_IMG_OPE.m_ImgData[ 0 ].Height;

				// マスクデータ初期化
				CLS_SETUP.MASK_DATA = new bool[ ( int )iImgWidth, ( int )iImgHeight ];
				CLS_SETUP.initMaskData( ( int )iImgWidth, ( int )iImgHeight );
				arr = new List<clsCategoryDataInfo>( cArrSmp );

				// マスクファイル読み込み
				if( mask.Length > 0 )
				{
					// A mask file is read only when a path is given. An empty path counts as a
					// successful load with no mask file.
					bool bSts = CLS_SETUP.loadMaskData( mask, ( int )iImgWidth, ( int )iImgHeight );
					if( bSts )
					{
						bOpenFlg = true;
					}
				}
				else
				{
					bOpenFlg = true;
				}
			}
			// 読み込みが出来ていない場合
			if( bOpenFlg == false )
			{
				return bRet;
			}

			// セトニング
			CLS_SETUP.CLS_IMG_OPE.setCircleCenter( CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.X, CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.Y );
			// The display size is read from the first image, the same one used for the mask size.
			ulong uiStsSize = CLS_SETUP.CLS_IMG_OPE.m_ImgData[ 0 ].Width;
			ulong uiStsH = CLS_SETUP.CLS_IMG_OPE.m_ImgData[ 0 ].Height;

			double iCntX = 0.0d; double iCntY = 0.0d;

			// イメージボックスの初期化 ============================================
			PBX_IMG.setImgData( CLS_SETUP );
			// The image box gets the image data and its size at a scale of 1.0.
			PBX_IMG.setImgInfo( uiStsSize, uiStsH, 1.0d );
			double dMax = 0;
			double dMin = 0;
			// The display range runs from the image's own minimum to its maximum intensity. The
			// 500 and 200 passed here are also stored in AveValue and BrightScale.
			CLS_SETUP.CLS_IMG_OPE.getImgMaxMin( ref dMax, ref dMin );
			// Display設定
			PBX_IMG.setDataIntensityInit( (long)dMin, (long)dMax, 500, 200, true );
			PBX_IMG.MaxValue = (long)dMax;
			PBX_IMG.MinValue =(long)dMin;
			PBX_IMG.AveValue = 500;
			PBX_IMG.BrightScale = 200;

			// データのInitialize
			PBX_IMG.makeBitmap( System.Drawing.Color.Empty, false, null ); // 新しくBitmapを作り直す
			// ピクチャボックスへのデータ反映
			CLS_SETUP.CLS_IMG_OPE.getCircleCenter( ref iCntX, ref iCntY );
			// The centre is read back from the image operations object, after setCircleCenter, and
			// then passed to getCenterEdge.
			CLS_SETUP.CLS_IMG_OPE.getCenterEdge( iCntX, iCntY );

			// The picture control receives the display box, the image operations object and the
			// configured centre.
			uclPict.setImgData( PBX_IMG, CLS_SETUP.CLS_IMG_OPE, CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center );

			// UI動作設定
			btnMskSave.Enabled = true;
			// Mask editing is enabled and the calibration controls are locked only after a
			// successful load.
			grpMskValue.Enabled = true;
			btnMskPaint.Enabled = true;

			fLockCalControl( true );
			bRet = true;

			return bRet;
		}
		/// <summary>
		/// コンボボックスのアイテム取得
		/// </summary>
		/// <param name="cmb">対象コンボボックス</param>
		/// <returns>アイテム</returns>
		private string[] fGetCmbItems( ComboBox cmb )
		{
			// Each item is cast to string, so this works only on combos filled with strings, such
			// as the ones built in this file.
			string[] arr = new string[ cmb.Items.Count ];
			for( int i = 0; i < cmb.Items.Count; i++ )
			{
				arr[i] = (string)cmb.Items[ i ];
			}
			return arr;
		}
		/// <summary>
		/// コンボアイテム初期化(選択後)
		/// </summary>
		/// <param name="cmbCol">カウンターComboBox</param>
		/// <param name="Name">FacilityのNAME</param>
		private void fInitCmbCntCol( ComboBox cmbCol, string Name )
		{
			// This works like fInitDetectorType: every facility with the given Name adds the names
			// of its counter files, and an empty Name leaves the combo empty.
			cmbCol.BeginUpdate();
			cmbCol.Items.Clear();
			cmbCol.Text = DEF_STR;

			if( Name.Length > 0 )
			{
				for( int i = 0; i < CLS_SETUP.CLS_CONF_PRC.FACILITY_INFO.Facility.Count; i++ )
				{
					if( Name.Equals( CLS_SETUP.CLS_CONF_PRC.FACILITY_INFO.Facility[ i ].Name ) )
					{
						for( int j = 0; j < CLS_SETUP.CLS_CONF_PRC.FACILITY_INFO.Facility[ i ].CounterFile.Count; j++ )
						{
							cmbCol.Items.Add( CLS_SETUP.CLS_CONF_PRC.FACILITY_INFO.Facility[ i ].CounterFile[ j ].Name );
						}
					}
				}
			}
			cmbCol.EndUpdate();
		}
		/// <summary>
		/// カウンターボックス初期化
		/// </summary>
		private void fInitCalibrant()
		{
			// This only calls cmbCalibrant_Set.
			cmbCalibrant_Set();
		}

		/// <summary>
		/// TotalInfo設定
		/// </summary>
		private void fSetRefResultLog( stCalibrationParam stCal, ref List<string> retArrLog )
		{
			// Each log builder clears the list first, so the caller gets only this block of lines.
			retArrLog.Clear();
			retArrLog.Add( "RefineCalibration TotalResult." );
			retArrLog.Add( " - Img: W=" + stCal.ulImgWidth.ToString() + " H=" + stCal.ulImgHeight.ToString() );
			retArrLog.Add( " - BC: X=" + stCal.pfCenter.X.ToString() + " Y=" + stCal.pfCenter.Y.ToString() );
			retArrLog.Add( " - Wavelength: " + stCal.dWaveLength.ToString() );
			retArrLog.Add( " - Distance: " + stCal.dDistance.ToString() );
			retArrLog.Add( " - Tilts: H=" + stCal.dHorizontal.ToString() + " V=" + stCal.dVertical.ToString() );
			// Match is shown as a percent to one decimal place. For example, 0.9876 gives 98.76,
			// which rounds to "98.8 %".
			retArrLog.Add( " - Match: " + Math.Round( stCal.dMatch * 100.0d, 1 ).ToString( "##0.0" ) + " %" );
		}
		/// <summary>
		/// D毎Result情報設定
		/// </summary>
		private void fSetRefResultDLog( double d, int n, stCalibrationParam stCal, ref List<string> retArrLog )
		{
			retArrLog.Clear();
			retArrLog.Add( "RefineCalibration Result." );
			// This block adds the d and order being refined, but has no Match line, unlike the
			// total result.
			retArrLog.Add( " - d=" + d.ToString() + " n=" + n.ToString() );
			retArrLog.Add( " - Img: W=" + stCal.ulImgWidth.ToString() + " H=" + stCal.ulImgHeight.ToString() );
			retArrLog.Add( " - BC: X=" + stCal.pfCenter.X.ToString() + " Y=" + stCal.pfCenter.Y.ToString() );
			retArrLog.Add( " - Wavelength: " + stCal.dWaveLength.ToString() );
			retArrLog.Add( " - Distance: " + stCal.dDistance.ToString() );
			retArrLog.Add( " - Tilts: H=" + stCal.dHorizontal.ToString() + " V=" + stCal.dVertical.ToString() );
		}
		private void fSetRefCaliSettingLog( string img, string mask, int sector, ref List<string> retArrLog )
		{
			retArrLog.Clear();
			retArrLog.Add( "RefineCalibration Setting." );
			retArrLog.Add( " - ImgFile: " + img );
			// An empty mask path is logged as "None.".
			if( mask.Length == 0 ) {
				mask = "None.";
			}
			retArrLog.Add( " - MaskFile: " + mask );
			retArrLog.Add( " - BC: X=" + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.X.ToString() + " Y=" + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.Y.ToString() );
			retArrLog.Add( " - Wavelength: " + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.WaveLength.ToString() );
			retArrLog.Add( " - Distance: " + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Distance.ToString() );
			retArrLog.Add( " - Tilts: H=" + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeH.ToString() + " V=" + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeV.ToString() );
			retArrLog.Add( " - Calibrant: " + CLS_SETUP.CLS_CONF_PRC.getCalibrantName( CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Calibrant ) );
			retArrLog.Add( " - Sector: " + sector.ToString() );
		}
		private void fSetAveSettingLog( ref List<string> retArrLog )
		{
			retArrLog.Clear();
			string strType = "";
			retArrLog.Add( "Averaging Setting." );
			retArrLog.Add( " - BC: X=" + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.X.ToString() + " Y=" + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Center.Y.ToString() );
			retArrLog.Add( " - Wavelength: " + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.WaveLength.ToString() );
			retArrLog.Add( " - Distance: " + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Distance.ToString() );
			retArrLog.Add( " - Tilts: H=" + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeH.ToString() + " V=" + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.SlopeV.ToString() );
			retArrLog.Add( " - InputPath: " + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.InputFolder );
			strType = "None.";
			// The mask file is logged only when MaskFlg is greater than 0.
			if( CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.MaskFlg > 0 ) {
				strType = CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.MaskFile;
			}
			retArrLog.Add( " - MaskFile: " + strType );
			retArrLog.Add( " - OutputPath: " + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.OutputFolder );
			strType = "None.";
			string strColId = "";
			clsCounterFile cnt = new clsCounterFile();
			// Normalization has two forms: a plain factor, or a counter-based setup with dark
			// handling, a factor and a sample thickness.
			if( m_stAveragingInfo.bNormlize ) {
				if( m_stAveragingInfo.bUseFactor ) {
					strType = m_stAveragingInfo.dMultiplier.ToString();
					retArrLog.Add( " - Normalization: " + strType );
				} else {
					strType = "";
					retArrLog.Add( " - Normalization: " + strType );
					strColId = m_stAveragingInfo.sColNo;
					cnt = new clsCounterFile();
					// The counter id is replaced by its configured name when the lookup succeeds.
					// If it fails, the raw id is logged.
					if( CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo( strColId, clsImgAggrPrj.emCounterFileSearch.Id, ref cnt ) ) {
						strColId = cnt.Name;
					}
					int iSubdark = 0;
					// bSubtractDark picks entry 0 or 1 of CMBITEM_SUBDARK.
					if( m_stAveragingInfo.bSubtractDark ) {
						iSubdark = 1;
					}
					strType = " -- " + CMBITEM_SUBDARK[iSubdark];
					strType = strType + " - [" + strColId + "]";
					retArrLog.Add( strType );
					// bDarkCount decides whether dDarkFactor is labelled as the dark-count average
					// or as the dark factor.
					if( m_stAveragingInfo.bDarkCount ) {
						// 計算に指定した値
						strType = " -- DarkCountsAverage: " + m_stAveragingInfo.dDarkFactor.ToString();
						retArrLog.Add( strType );
					} else {
						strType = " - DarkFactor: " + m_stAveragingInfo.dDarkFactor.ToString();
						retArrLog.Add( strType );
					}
					strType = " -- Factor: " + m_stAveragingInfo.dMultiplier.ToString();
					retArrLog.Add( strType );
					if( m_stAveragingInfo.bDarkCount ) {
						// 使用したDarkファイル一覧
						strColId = m_stAveragingInfo.sColNo;
						cnt = new clsCounterFile();
						if( CLS_SETUP.CLS_CONF_PRC.getCounterFileInfo( strColId, clsImgAggrPrj.emCounterFileSearch.Id, ref cnt ) ) {
							strColId = cnt.Name;
						}
						// The dark file list is one log entry made of several lines separated by
						// CRLF.
						strType = " -- DarkCounts [" + strColId + "]\r\n";
						for( int i = 0; i < m_arrDarkFile.Count; i++ ) {
							strType = strType + " --- " + m_arrDarkFile[i] + "\r\n";
						}
						retArrLog.Add( strType );
					}
					strType = " -- SampleThickness: " + m_stAveragingInfo.dSampleThickness.ToString();
					retArrLog.Add( strType );
				}
			} else {
				retArrLog.Add( " - Normalization: " + strType );
			}
			retArrLog.Add( " - OutputType: " + CLS_SETUP.CLS_CONF_PRC.getOutputType( m_stAveragingInfo.emOutputType ) );

			clsFileType cFT0 = CLS_SETUP.CLS_CONF_PRC.getFileType( CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.FileType, clsImgAggrPrj.emFileTypeSearch.Id );
			if( cFT0 != null ) {
				retArrLog.Add( " - FileType: " + cFT0.Name );
			}
			clsDetectorType cDT = CLS_SETUP.CLS_CONF_PRC.getDetectorType( CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.DetectorType );
			if( cDT != null ) {
				retArrLog.Add( " - DetectorType: " + cDT.Name );
			}

			// The individual and average unit checks are separate, so both lines can appear.
			if( CLS_SETUP.CLS_CONF_PRC.getPrcIndiv( m_stAveragingInfo.iProcessAll ) ) {
				retArrLog.Add( " - Unit: All individual." );
			}
			if( CLS_SETUP.CLS_CONF_PRC.getPrcAverage( m_stAveragingInfo.iProcessAll ) ) {
				retArrLog.Add( " - Unit: All Average." );
				retArrLog.Add( " -- Name: " + m_stAveragingInfo.sPrcAllAveName );
			}
			if( m_stAveragingInfo.arrRange.Length > 0 ) {
				retArrLog.Add( " - Unit: Range" );
				for( int i = 0; i < m_stAveragingInfo.arrRange.Length; i++ ) {
					strType = " -- " + m_stAveragingInfo.arrRange[i].Name;
					// Each range shows its first file and, when there is more than one, a count
					// text from getFileNumStr. Each range must have at least one item.
					strType = strType + " [" + m_stAveragingInfo.arrRange[i].RangeItem[0].FileName;
					if( m_stAveragingInfo.arrRange[i].RangeItem.Count > 1 ) {
						strType = strType + " ... " + clsCommonUtil.getFileNumStr( m_stAveragingInfo.arrRange[i].RangeItem.Count );
					}
					strType += "]";
					retArrLog.Add( strType );
				}
			}
			// The prefix line is written only when RefinePrefix is non-null and non-empty.
			if( CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.RefinePrefix != null ) {
				if( CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.RefinePrefix.Length > 0 ) {
					strType = " - Refine prefix: " + CLS_SETUP.CLS_CONF_PRC.CONFIG_INFO.Autorun.RefinePrefix;
					retArrLog.Add( strType );
				}
			}
		}
		/// <summary>
		/// マスク保存エントリーチェック
		/// </summary>
		/// <param name="retErr">エラー結果</param>
		/// <returns></returns>
		private bool fChkMskSaveEntry( ref string retErr )
		{
			retErr = "";
			bool bRet = true;
			//画像の読み込みがされていないなら保存できないようにする
			if( CLS_SETUP.CLS_IMG_OPE.m_ImgData == null )
			{
				// Both checks write the same message and do not add to each other, so it appears
				// once even when both fail.
				bRet = false;
				retErr = "Please select the image.\r\n";
			}
			if( uclPict.IMG_PROCESS_ARR == null )
			{
				bRet = false;
				retErr = "Please select the image.\r\n";
			}

			return bRet;
		}
		/// <summary>
		/// マスク一覧セットエントリーチェック
		/// </summary>
		/// <param name="retErr">エラー結果</param>
		/// <returns></returns>
		private bool fChkMskSetEntry( ref string retErr )
		{
			bool bRet = true;
			retErr = "";
			//範囲追加ボタンが指定されている場合
			if( ckbMskRange.Checked )
			{
				// When range masking is on, at least one grid row must have a true value in its
				// first cell. A null cell counts as false.
				int i = 0;
				for( i = 0; i < dgvMskRange.Rows.Count; i++ )
				{
					bool bErrFlg = false;
					if( dgvMskRange.Rows[i].Cells[0].Value != null ) {
						bErrFlg = (bool)dgvMskRange.Rows[i].Cells[0].Value;
					}
					if( bErrFlg ) {
						break;
					}
				}
				if( i >= dgvMskRange.Rows.Count )
				{
					bRet = false;
					retErr = "Range of the mask has not been set.";
				}
			}
			return bRet;

		}
		/// <summary>
		/// マスク一覧セットエントリーチェック
		/// </summary>
		/// <param name="retErr">エラー結果</param>
		/// <returns></returns>
		private bool fChkMskRangeEntry( System.Drawing.Point start, System.Drawing.Point last, ref string retErr )
		{
			bool bRet = false;
			retErr = "";

			// Start < Last かチェック
			bool bErr = false;
			// The start corner may equal the last corner but must not be greater on either axis.
			if( start.X > last.X )
			{
				bErr = true;
			}
			if( start.Y > last.Y )
			{
				bErr = true;
			}
			if( bErr ) {
				retErr = "Input value is invalid.[Range specification]";
				return bRet;
			}


			// 新規登録が既に登録されているもの場合
			int i = 0;
			// This looks for a range already stored with the same start and last corners.
			for( i = 0; i < ARR_MASK_RANGE.Count; i++ )
			{
				if( start.Equals( ARR_MASK_RANGE[i].pStart ) && last.Equals( ARR_MASK_RANGE[i].pLast ) )
				{
					break;
				}
			}
			
			// 同じ値がある場合
			if( i < ARR_MASK_RANGE.Count )
			{
				// A duplicate returns false with an empty message, so the caller can tell it apart
				// from an invalid range, which has a message.
				retErr = "";
				return bRet;
			}

			// 結果セット
			bRet = true;
			return bRet;

		}

		// ============================================================================================
		// 手動調整ガイドメソッド群
		// ============================================================================================

		// 暫定処理済みパラメータを基本パラメータとして設定する
		// ============================================================================================
		private void fSetBefCaliParam()
		{
			// A new value is built from the form boxes. Image size and Match are not set, so they
			// keep their defaults, and reliability is fixed at 1.0.
			BEFORE_CALI_PARAM = new stCalibrationParam();
			BEFORE_CALI_PARAM.pfCenter = new PointF( (float)ntbCenterX.Value, (float)ntbCenterY.Value );
			BEFORE_CALI_PARAM.dReliability = 1.0d;
			BEFORE_CALI_PARAM.dWaveLength = decimal.ToDouble( ntbWaveLength.Value );
			BEFORE_CALI_PARAM.dDistance = decimal.ToDouble( ntbDistance.Value );
			BEFORE_CALI_PARAM.dHorizontal = decimal.ToDouble( ntbHorizontal.Value );
			BEFORE_CALI_PARAM.dVertical = decimal.ToDouble( ntbVertical.Value );
		}
		private stCalibrationParam fGetBefAggPrcParam()
		{
			// This returns a field-by-field copy of BEFORE_AGGPRC_PARAM with reliability forced to
			// 1.0.
			stCalibrationParam st = new stCalibrationParam();
			st.ulImgWidth = BEFORE_AGGPRC_PARAM.ulImgWidth;
			st.ulImgHeight = BEFORE_AGGPRC_PARAM.ulImgHeight;
			st.pfCenter = new PointF( (float)BEFORE_AGGPRC_PARAM.pfCenter.X, (float)BEFORE_AGGPRC_PARAM.pfCenter.Y );
			st.dReliability = 1.0d;
			st.dWaveLength = BEFORE_AGGPRC_PARAM.dWaveLength;
			st.dDistance = BEFORE_AGGPRC_PARAM.dDistance;
			st.dHorizontal = BEFORE_AGGPRC_PARAM.dHorizontal;
			st.dVertical = BEFORE_AGGPRC_PARAM.dVertical;
			st.dMatch = BEFORE_AGGPRC_PARAM.dMatch;
			return st;
		}

		// ガイド用データ取得
		// ============================================================================================
		/// <summary>
		/// ガイド+もっかいガイド移動用計算
		/// </summary>
		/// <returns></returns>
		/// <param name="center_x">中心X</param>
		/// <param name="center_y">中心Y</param>
		/// <param name="arrTeory">Teory値</param>
		/// <param name="arrInfo">Survey値</param>
		private double fGetRadiusAve( double center_x, double center_y, List<clsCalibrationCycleInfo> arrTeory, List<clsCalibrationCycleInfo> arrInfo )
		{
			double rds = 0;
			double rdsDeg = 0;
			string strMsg = "";

			int count = 0;
			// This averages getDistance2Point from the given centre to each survey point that is
			// enabled in both lists. For example, distances of 100 and 110 give 105.
			for( int n = 0; n < arrInfo.Count; n++ )
			{
				if( arrInfo[ n ].bEnable && arrTeory[ n ].bEnable )
				{//Survey情報がどちらもEnableの時に
					double calcrds = 0;
					calcrds = clsSettingUtil.getDistance2Point( center_x, center_y,
																arrInfo[ n ].pfPos.X,
																arrInfo[ n ].pfPos.Y );
					rdsDeg += calcrds;
					count++;
				}
			}

			// With no point enabled in both lists, count is 0 and this double division gives NaN,
			// not an exception.
			rds = rdsDeg / count;
			strMsg = "Refine Rad=" + rds.ToString();
			Console.WriteLine( strMsg );
			return rds;
		}
	}
}
//end of file
