/*
 * Stores one sample or control entry for subtraction: id, unit, target file, output file,
 * concentration and multiplier. The constructor runs Clear, so a new instance starts from the same
 * reset values Clear gives. Clone builds a new object with all six properties copied.
 */
using System;
using System.IO;
using clsImgAggrPrj;

namespace WAngler
{
    //! 減算時の試料・対照系のデータを格納するためのクラス
    public class clsSubtractSample : ICloneable
    {
        public int Id { set; get; }

        //! 試料 / 対照系に設定
        public emProcessUnit Unit { set; get; }

        //! 処理対象ファイル名
        public string File { set; get; }

        //! 出力ファイル名
        public string Output { set; get; }

        //! 濃度
        public double Conc { set; get; }

        //! 倍率
        public double Multi { set; get; }

        //! オブジェクトのクローン
        public clsSubtractSample Clone()
        {
            // Properties are copied one by one, so any property added to the class must also be
            // added here or clones will get its default value.
            return new clsSubtractSample()
            {
                Id = this.Id,
                Unit = this.Unit,
                File = this.File,
                Output = this.Output,
                Conc = this.Conc,
                Multi = this.Multi
            };
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        //! クリア
        public void Clear()
        {
            this.Id = 0;
            // None marks an entry not yet assigned as sample or control.
            this.Unit = emProcessUnit.None;
            this.File = "";
            this.Output = "";
            this.Conc = 0;
            this.Multi = 0;
        }

        public clsSubtractSample()
        {
            // Sharing Clear keeps the constructor's starting values identical to the reset state.
            this.Clear();
        }
    }
}
