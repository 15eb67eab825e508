/*
 * Connects the analysis data list to the plot form that displays it. clsAnaFrmInfo carries the
 * window title, the chosen plot mode and the ordered file names. clsAnalysisPlot holds a reference
 * to the caller's clsAnalysisInfo list and shares that same list with the form. createFrmAnaPlt
 * must run first, because every other form call dereferences FORM_ANAPLT.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using clsImgAggrPrj;

namespace WAngler
{	
	#region 列挙型
	public enum emAnaPltRet
	{
		UPDATE,
		ADD,
	}
	#endregion

	/// <summary>
	/// 解析プロットクラスフォーム情報
	/// </summary>
	public class clsAnaFrmInfo
	{
		public string TEXT_ORG = "";
		public string TEXT_CLS = "";

		public clsAnaFrmInfo(clsSetup cSetup, emAnaPltMode emCls)
		{
			// Regex.Escape makes the brackets literal rather than a character class. For example,
			// a title "Plot [Class]" in Guinier mode becomes "Plot Guinier".
			this.TEXT_ORG = Regex.Replace(cSetup.MSG_MAIN_ANALYSIS_PLOT_TITLE, Regex.Escape("[Class]"), emCls.ToString());
			this.arrFile = new List<string>();
			emClass = emCls;
		}

		//! 並び替え後のファイルリスト
		public List<string> arrFile { get; set; }
		//! 解析用クラス
		public emAnaPltMode emClass { get; set; }
	}

	class clsAnalysisPlot
	{
		#region 変数
		private clsSetup CLS_SETUP;
        private fmAnaPlt FORM_ANAPLT;
		private clsCommonUtil CLS_COM;

		private List<clsAnalysisInfo> m_arrAnaList;

		#endregion
        #region デリゲート

        #endregion

		#region コンストラクタ
		public clsAnalysisPlot(clsSetup cSetup, List<clsAnalysisInfo> arrAnaList)
		{
			CLS_SETUP = cSetup;
			CLS_COM = new clsCommonUtil();
			m_arrAnaList = new List<clsAnalysisInfo>();
			// Stores the caller's list reference rather than a copy, so removals here are visible
			// to the caller and to the form.
			m_arrAnaList = arrAnaList;
		}
		#endregion

		#region 解析プロット関連
		public void createFrmAnaPlt(clsAnaFrmInfo arrAnaFrmInfo)
		{
			FORM_ANAPLT = new fmAnaPlt(CLS_SETUP, arrAnaFrmInfo);
		}

		public void updateArrAnaListInfo(clsAnaFrmInfo arrAnaFrmInfo)
		{
			// Hands the form the same shared list object, not a snapshot of it.
			FORM_ANAPLT.CLS_ANALYSIS_ARRLIST = m_arrAnaList;
        }
		/// <summary>
		/// Plotデータに対して、Concなどで再計算する
		/// </summary>
		public void reCalcuationAnalysisInfo(ref clsAnalysisInfo refAnaInfo)
		{
			//検量線もどき用
			int idx;

			//Conc係数が1以外かどうか
			if (Math.Abs(refAnaInfo.cShowData.dConc - 1) > double.Epsilon) {
				refAnaInfo.cShowData.dFactor = 1/(refAnaInfo.cShowData.dConc * refAnaInfo.cOrgData.arrData[0].dI);
			}

			for (int i=0; i< refAnaInfo.cShowData.arrData.Count; i++)
			{
				stAnalysisData stData = refAnaInfo.cShowData.arrData[i];

				stData.dLogI = Double.NaN;
				stData.dLogSigma = Double.NaN;
				stData.dLnI = Double.NaN;
				stData.dLnSigma = Double.NaN;

				stData.dI		= refAnaInfo.cOrgData.arrData[i].dI * refAnaInfo.cShowData.dFactor;
				stData.dSigma	= refAnaInfo.cOrgData.arrData[i].dSigma * refAnaInfo.cShowData.dFactor ;
				stData.dIQ2		= refAnaInfo.cOrgData.arrData[i].dIQ2 * refAnaInfo.cShowData.dFactor;
				stData.dIQ2Sigma	= refAnaInfo.cOrgData.arrData[i].dIQ2Sigma * refAnaInfo.cShowData.dFactor;

				//Log
				if (stData.dI > 0)
				{
					stData.dLogI = Math.Log10(stData.dI);
					stData.dLnI = Math.Log(stData.dI);
				}

				if (stData.dSigma > 0)
				{
					stData.dLogSigma = Math.Log10(stData.dSigma);
					stData.dLnSigma = Math.Log(stData.dSigma);
				}

				// The element is looked up by its iIndex field and written back at that position,
				// so the recalculated copy replaces the stored one.
				idx = refAnaInfo.cShowData.arrData.FindIndex(n => n.iIndex == stData.iIndex);
				if (idx != -1)
				{
					refAnaInfo.cShowData.arrData.RemoveAt(idx);
					refAnaInfo.cShowData.arrData.Insert(idx, stData);
				}
			}
		}
		public void addFileToFrmInfo(string sFile, ref clsAnaFrmInfo refArrAnaFrmInfo)
		{
			refArrAnaFrmInfo.arrFile.Add(sFile);
		}
		/// <summary>
		/// ファイル削除
		/// </summary>
		public void delFileToFrmInfo(string id, ref clsAnaFrmInfo refArrAnaFrmInfo)
		{
			int idx;
			idx = m_arrAnaList.FindIndex(n => n.sId.Equals(id));
			if (idx != -1)
			{
				m_arrAnaList.RemoveRange(idx, 1);
				// The same index is removed from arrFile, so arrFile must stay in the same order
				// as the analysis list.
				refArrAnaFrmInfo.arrFile.RemoveRange(idx, 1);
			}
		}

		/// <summary>
		/// グラフ作成
		/// </summary>
		public void showAnaPlot(clsAnaFrmInfo arrAnaFrmInfo, bool checkDup = false)
		{
			FORM_ANAPLT.fUpdatePlot();
            // Shows the form modelessly with the main form as its owner.
            FORM_ANAPLT.Show((Form)CLS_SETUP.FORM_MAIN);
		}

		public void showAnaPlot()
		{
			FORM_ANAPLT.Show((Form)CLS_SETUP.FORM_MAIN);
		}
		#endregion

		#region データ操作系関数
		#endregion
		#region フォームの操作系関数
		public void visiAnaPlot(bool vis)
		{
			if (FORM_ANAPLT != null)
			{
			}
		}
		#endregion
	}
}
