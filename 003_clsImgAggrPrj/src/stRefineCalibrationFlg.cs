namespace clsImgAggrPrj
{
    /// <summary>
    /// カリブレーションを改良するフラグセット
    /// _true のとき、再キャリブレーション時のパラメータがincrementental（増加する方向）に変化する
    /// 補正するものであり、１回のキャリブレーションをすれば直るという類のものでは無い
    /// </summary>
    public struct stRefineCalibrationFlg
    {
        /// <summary>
        /// Center
        /// </summary>
        public bool bCenter;
        /// <summary>
        /// WaveLength
        /// </summary>
        public bool bWaveLength;
        /// <summary>
        /// Distance
        /// </summary>
        public bool bDistance;
        /// <summary>
        /// Tilets
        /// </summary>
        public bool bTilts;
    }
}
