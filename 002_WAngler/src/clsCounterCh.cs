/*
 * Holds the counts read for one file: a file name and an ordered list of stChCount values, each
 * carrying a column name, a raw count and a dark-subtracted count. Entries are found either by
 * position or by exact column name. A lookup that finds nothing returns a default stChCount with
 * an empty name and zero counts instead of failing. setCh adds a column or replaces one in place,
 * so the column order that position-based lookups depend on is kept. The copy constructor and Copy
 * produce an independent list, and stChCount elements are copied by value because they are
 * structs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WAngler {
    /// <summary>
    /// ファイルに紐づくカウント情報結果
    /// </summary>
    public class clsCounterCh {

        /// <summary>
        /// ファイル名
        /// </summary>
        private string _sFile = "";

        /// <summary>
        /// カウント数
        /// </summary>
        private List<stChCount> _arrCh;

        /// <summary>
        /// ファイル名
        /// </summary>
        public string File{
            get { return _sFile; }
        }

        /// <summary>
        /// カウント数
        /// </summary>
        public int ChCount{
            get {
                int iResult = 0;
                if (_arrCh != null) iResult = _arrCh.Count;
                return iResult;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public clsCounterCh(clsCounterCh cSorce = null){
            // With a source, Copy sets both fields and the early return skips creating the empty
            // list. Without one, the file name stays "".
            if (cSorce != null){
                Copy(cSorce);
                return;
            }
            _arrCh = new List<stChCount>();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sFile"></param>
        public clsCounterCh(string sFile, stChCount[] arrCh) {
            this._sFile = sFile;
            // A null arrCh still gives an empty list, so after any constructor the list is
            // non-null.
            if (arrCh != null) {
                _arrCh = new List<stChCount>(arrCh);
            }else {
                _arrCh = new List<stChCount>();
            }
        }

        /// <summary>
        /// ch情報取得
        /// </summary>
        /// <returns></returns>
        public stChCount[] getChAll(){
            // Returns a new array, so callers cannot change the stored list through it.
            stChCount[] arrResult = _arrCh.ToArray();
            return arrResult;
        }

        /// <summary>
        /// コピー
        /// </summary>
        /// <param name="cSorce"></param>
        public void Copy(clsCounterCh cSorce){
            // cSorce must not be null. The new list holds value copies of the source's entries.
            this._sFile = cSorce._sFile;
            this._arrCh = new List<stChCount>(cSorce._arrCh);
        }

        /// <summary>
        /// Arrayのインデックス取得
        /// </summary>
        /// <param name="sColName"></param>
        /// <returns></returns>
        public int IndexOfCh(string sColName) {
            // Uses an exact, case-sensitive comparison; the first match wins and -1 means no
            // match.
            int iResult = -1;

            for (int i = 0; i < _arrCh.Count; i++) {
                if (sColName.Equals(_arrCh[i].sColName)){
                    iResult = i;
                    break;
                }
            }
            return iResult;
        }

        /// <summary>
        /// Count数取得
        /// </summary>
        /// <param name="sColName"></param>
        /// <returns></returns>
        public stChCount getCh(string sColName) {
            // A missing column yields the default struct, whose count reads as 0.
            stChCount stResult=new stChCount();

            int iIndex = IndexOfCh(sColName);
            if (iIndex >= 0) {
                stResult = new stChCount(_arrCh[iIndex]);
            }
            return stResult;
        }

        /// <summary>
        /// カウント数取得
        /// </summary>
        /// <param name="iIndex"></param>
        /// <returns></returns>
        public stChCount getCh(int iIndex) {
            stChCount stResult = new stChCount();

            // Negative or too-large positions yield the default struct instead of throwing.
            if (iIndex >= 0 && iIndex < _arrCh.Count) {
                stResult = new stChCount(_arrCh[iIndex]);
            }
            return stResult;
        }

        /// <summary>
        /// カウント数登録
        /// </summary>
        /// <param name="sColName"></param>
        /// <param name="dCh"></param>
        /// <param name="dChSubDark"></param>
        public void setCh(string sColName, double dCh, double dChSubDark = 0) {
            // An existing column is replaced at its old index so positions stay stable.
            stChCount stEnt = new stChCount(sColName, dCh, dChSubDark);
            int iIndex = IndexOfCh(sColName);
            if (iIndex < 0){
                _arrCh.Add(stEnt);
            }else{
                _arrCh.RemoveAt(iIndex);
                _arrCh.Insert(iIndex, stEnt);
            }
        }
    }

    /// <summary>
    /// カウント数
    /// </summary>
    public struct stChCount {
        /// <summary>
        /// 列名
        /// </summary>
        public string  sColName;
        /// <summary>
        /// カウント
        /// </summary>
        public double dCh;
        /// <summary>
        /// カウント-Dark
        /// </summary>
        public double dChSubDark;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sEntColName"></param>
        /// <param name="dEntCh"></param>
        public stChCount(string sEntColName="", double dEntCh=0, double dEntChSubDark=0) {
            this.sColName = sEntColName;
            this.dCh = dEntCh;
            this.dChSubDark = dEntChSubDark;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="stEnt"></param>
        public stChCount(stChCount stEnt) {
            // Copies all three fields into a new value.
            this.sColName      = stEnt.sColName;
            this.dCh           = stEnt.dCh;
            this.dChSubDark    = stEnt.dChSubDark;
        }
    }
}
