/*
 * Holds one image-averaging specification: an id, input, output file name, display name and the
 * list of file items to average. Clone copies the scalar fields and builds a new list, so adding
 * or removing items on the copy leaves the original list unchanged.
 */
using System;
using System.Collections.Generic;


namespace WAngler
{
    //! 画像平均化の指定内容を格納するクラス
    public class clsAverageSpecification : ICloneable
    {
        public int iId;

        //! 入力
        public string sInput = "";

        //! 出力ファイル名
        public string sOutput = "";

        //! 名称
        public string sName = "";

        //! 平均化対象ファイル
        public List<clsImgAggrPrj.clsFileItem> AveItem = new List<clsImgAggrPrj.clsFileItem>();

        //! オブジェクトのクローン
        public clsAverageSpecification Clone()
        {
            clsAverageSpecification clone = new clsAverageSpecification();
            clone.iId = this.iId;
            clone.sInput = this.sInput;
            clone.sOutput = this.sOutput;
            clone.sName = this.sName;
            // If AveItem was set to null, the clone keeps the empty list from its field
            // initializer instead of null.
            if (this.AveItem != null)
            {
                // The new list holds the same clsFileItem references, so the lists are separate
                // but the items are shared between original and clone.
                clone.AveItem = new List<clsImgAggrPrj.clsFileItem>(this.AveItem);
            }
            return clone;
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public clsAverageSpecification()
        {
        }
    }
}
