namespace clsImgAggrPrj
{
    //=========================================================
    /// <summary>
    /// カラーテーブルのモードタイプ
    /// </summary>
    public enum emColorTableMode
    {
        None,
        /// <summary>
        /// 彩度固定
        /// </summary>
        Opacity, // ModeA
        /// <summary>
        /// These values are numbered in declaration order after None = 0, so inserting a value
        /// shifts all later numbers.
        /// </summary>
        Hue, // ModeB
        Value, // ModeC
        Isochromes, // ModeD
        Isotones, // ModeE
        Isotints, // ModeF
        Isovalents, // ModeG
        TwoColorGradation, // ModeH
        ThreeColorGradation, // ModeI
        FourColorGradation, // ModeJ
        Type09 = ThreeColorGradation,
        Red2Blue = Hue,
        CR_YG_BV_CM = Hue,
    }
}
