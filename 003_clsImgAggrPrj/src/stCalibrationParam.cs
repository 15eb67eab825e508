using System.Drawing;

namespace clsImgAggrPrj
{
    /// <summary>
    /// キャリブレーションパラメタ
    /// </summary>
    public struct stCalibrationParam
    {
        /// <summary>
        /// 粒子の直径
        /// </summary>
        public double dD;
        /// <summary>
        /// 指標ベクトルの本数
        /// </summary>
        public int iN;

        /// <summary>
        /// 画像の幅サイズ
        /// </summary>
        public ulong ulImgWidth;
        /// <summary>
        /// 画像の高さサイズ
        /// </summary>
        public ulong ulImgHeight;
        /// <summary>
        /// 粒子の中心位置
        /// </summary>
        public PointF pfCenter;
        /// <summary>
        /// キャリブレーション結果の信頼性(closeすると1に近づく）
        /// </summary>
        public double dReliability;
        /// <summary>
        /// 光の波長
        /// </summary>
        public double dWaveLength;
        /// <summary>
        /// 粒子からアングル部分の高さ
        /// </summary>
        public double dDistance;
        /// <summary>
        /// 水平方向のの角度
        /// </summary>
        public double dHorizontal;
        /// <summary>
        /// 垂直方向の角度
        /// </summary>
        public double dVertical;
        /// <summary>
        /// 利用したピークの数
        /// </summary>
        public int iEnableDataNum;
        /// <summary>
        /// ピクセルの1に当たるピッチ
        /// </summary>
        public double dPixPitch;
        /// <summary>
        /// The match value of the calibration.
        /// </summary>
        public double dMatch;
    }
}
