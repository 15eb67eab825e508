/*
 * Holds capture, plot-range, output and scaling settings as public fields, with a copy method and
 * a reset method. Clone builds a new instance and copies each field across, so a caller can edit
 * the copy and then keep it or discard it without touching the original. Clear resets every field
 * in place to the values a new instance gets from its field initializers and defaults, and it sets
 * the plot type to Point. Any field added here must also be added to both Clone and Clear.
 * Otherwise copies keep defaults for it and Clear leaves its old value behind.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// Callers read and write the fields directly, and nothing here checks their ranges. For
    /// example, a capture ratio or pixel size of 0 is stored as given.
    /// </summary>
    public class clsSettingInfo : ICloneable
    {
        //データ取り込み設定

        //画像キャプチャ設定
        public bool bCapInfo;                       //画像キャプチャ：キャプチャ時ＣＣＤ設定情報の書き込み実施有無
        public int iCapInfoSpace;                     //キャプチャ画像へのＣＣＤ設定情報キャプション追加のための余白色設定
        public bool bCapScale;                      //キャプチャ画像への縮尺情報追加
        public double dCapImgRaito;                //「画像キャプチャ」時のキャプチャ倍率指定(倍数)
        public int iCapImgWidth;                    //「画像キャプチャ」時のキャプチャ指定Pixelサイズ：Ｘ軸(Pixel)
        public int iCapImgHeight;                   //「画像キャプチャ」時のキャプチャ指定Pixelサイズ：Ｙ軸(Pixel)
        public string sCapFile = "";                //画像キャプチャ時の出力ファイル名

        //値域プロット設定 

        public SeriesChartType emRngPltType;               //データプロットの描画方式
        public bool bRngPltMark;                    //データプロットの方式がPointの際のマーキー指定有無
        public PointF cRngStart = new PointF();     //開始時の初期表示レンジ
        public PointF cRngLast = new PointF();      //終了時の初期表示レンジ

        //データ保存設定

        public string sOutPath = "";                //出力先選択インディペンデントフォルダ名
        public bool bOutIndiv;  //インディペンデントモード設定値
        public bool bOutCollect;    //コレクトモード設定値
        public string sOutCollect = "";       //出力先選択コレクトファイル名

        //スケーリング設定

        public int iSclFitMode;                    //「視野幅・高さ」スケーリング変更モード
        /// <summary>
        /// Both bounds start as NaN rather than 0. Any ordered comparison against NaN is false, so
        /// a comparison against an unset bound never succeeds.
        /// </summary>
        public clsDblRange cSclRange = new clsDblRange(double.NaN, double.NaN);              //「視野幅・高さ」指定上限下限値
        public PointF cDefResetRangeStart = new PointF();//リセットボタン押下時の復帰レンジ初期値
        public PointF cDefResetRangeLast = new PointF(); //リセットボタン押下時の復帰レンジ終点値

        /// <summary>
        /// Returns the concrete type so callers need no cast. The ICloneable version below forwards
        /// here.
        /// </summary>
        public clsSettingInfo Clone()
        {
            clsSettingInfo transferSetting;

            transferSetting = new clsSettingInfo();
            //データ取り込み設定

            //画像キャプチャ設定
            transferSetting.bCapInfo = this.bCapInfo;                 //画像キャプチャ：キャプチャ時ＣＣＤ設定情報の書き込み実施有無
            transferSetting.iCapInfoSpace = this.iCapInfoSpace;          //キャプチャ画像へのＣＣＤ設定情報キャプション追加のための余白色設定
            transferSetting.bCapScale = this.bCapScale;               //キャプチャ画像へのスケール情報追加
            transferSetting.dCapImgRaito = this.dCapImgRaito;          //「画像キャプチャ」時のキャプチャ倍率指定(倍数)
            transferSetting.iCapImgWidth = this.iCapImgWidth;          //「画像キャプチャ」時のキャプチャ指定Pixelサイズ：Ｘ軸(Pixel)
            transferSetting.iCapImgHeight = this.iCapImgHeight;          //「画像キャプチャ」時のキャプチャ指定Pixelサイズ：Ｙ軸(Pixel)
            // Strings are immutable, so sharing the reference cannot let a change on one instance
            // reach the other.
            transferSetting.sCapFile = this.sCapFile;               //画像キャプチャ時の出力ファイル名

            //値域プロット設定
            transferSetting.emRngPltType = this.emRngPltType;             //データプロットの描画方式
            transferSetting.bRngPltMark = this.bRngPltMark;              //データプロットの方式がPointの際のマーキー指定有無
            // PointF is a value type, so building a new one from X and Y gives the same
            // independent copy a plain assignment would.
            transferSetting.cRngStart = new PointF(this.cRngStart.X, this.cRngStart.Y);             //開始時の初期表示レンジ
            transferSetting.cRngLast = new PointF(this.cRngLast.X, this.cRngLast.Y);              //終了時の初期表示レンジ


            //データ保存設定
            transferSetting.sOutPath = this.sOutPath;              //出力先選択インディペンデントフォルダ名
            transferSetting.bOutIndiv = this.bOutIndiv;            //インディペンデントモード設定値
            transferSetting.bOutCollect = this.bOutCollect;           //コレクトモード設定値
            transferSetting.sOutCollect = this.sOutCollect;          //出力先選択コレクトファイル名

            //スケーリング設定
            transferSetting.iSclFitMode = this.iSclFitMode;              //「視野幅・高さ」スケーリング変更モード
            // Builds a fresh clsDblRange from Min and Max instead of assigning the existing
            // instance, so the copy holds its own range object with the same bounds. For example,
            // an unset original (NaN, NaN) is copied as (NaN, NaN).
            transferSetting.cSclRange = new clsDblRange(this.cSclRange.Min, this.cSclRange.Max);        //「視野幅・高さ」指定上限下限値
            transferSetting.cDefResetRangeStart = new PointF(this.cDefResetRangeStart.X, this.cDefResetRangeStart.Y);  //リセットボタン押下時の復帰レンジ初期値
            transferSetting.cDefResetRangeLast = new PointF(this.cDefResetRangeLast.X, this.cDefResetRangeLast.Y);   //リセットボタン押下時の復帰レンジ終点値

            return transferSetting;
        }
        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// ICloneable reference. It returns the same copy as the typed Clone, typed as Object.
        /// </summary>
        Object ICloneable.Clone()
        {
            return this.Clone();
        }

                /// <summary>
                /// Resets this instance rather than creating a new one, so every holder of this
                /// same reference sees the cleared values.
                /// </summary>
                public void Clear()
        {
            //データ取り込み設定

            //画像キャプチャ設定
            bCapInfo = false;                 //画像キャプチャ：キャプチャ時ＣＣＤ設定情報の書き込み実施有無
            iCapInfoSpace = 0;          //キャプチャ画像へのＣＣＤ設定情報キャプション追加のための余白色設定
            bCapScale = false;               //キャプチャ画像へのスケール情報追加
            dCapImgRaito = 0;          //「画像キャプチャ」時のキャプチャ倍率指定(倍数)
            iCapImgWidth = 0;          //「画像キャプチャ」時のキャプチャ指定Pixelサイズ：Ｘ軸(Pixel)
            iCapImgHeight = 0;          //「画像キャプチャ」時のキャプチャ指定Pixelサイズ：Ｙ軸(Pixel)
            sCapFile = "";               //画像キャプチャ時の出力ファイル名

            //値域プロット設定
            emRngPltType = SeriesChartType.Point;             //データプロットの描画方式
            bRngPltMark = false;              //データプロットの方式がPointの際のマーキー指定有無
            cRngStart = new PointF();             //開始時の初期表示レンジ
            cRngLast = new PointF();              //終了時の初期表示レンジ


            //データ保存設定
            sOutPath = "";              //出力先選択インディペンデントフォルダ名
            bOutIndiv = false;            //インディペンデントモード設定値
            bOutCollect = false;           //コレクトモード設定値
            sOutCollect = "";          //出力先選択コレクトファイル名

            //スケーリング設定
            iSclFitMode = 0;              //「視野幅・高さ」スケーリング変更モード
            // Uses the same NaN pair as the field initializer, so a cleared range matches the
            // range of a newly constructed instance.
            cSclRange = new clsDblRange(double.NaN, double.NaN);       //「視野幅・高さ」指定上限下限値
            cDefResetRangeStart = new PointF();  //リセットボタン押下時の復帰レンジ初期値
            cDefResetRangeLast = new PointF();   //リセットボタン押下時の復帰レンジ終点値

        }
    }
}
