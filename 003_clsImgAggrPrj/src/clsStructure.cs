namespace clsImgAggrPrj
{
    /// <summary>
    /// IFD(Image File Directory)
    /// 
    /// データ格納構造
    /// </summary>
    public struct stIFDData
    {
        /// <summary>
        /// IFDデータタグ
        /// </summary>
        public stIFDTag stTag;
        /// <summary>
        /// IFDのデータの種類
        /// </summary>
        public int iDataType;
        /// <summary>
        /// IFDのデータ個数
        /// </summary>
        public int iDataNum;
        /// <summary>
        /// 整数値
        /// </summary>
        public int iData;
        /// <summary>
        /// 文字列
        /// </summary>
        public string sData;
    }

    /// <summary>
    /// IFDのタグ構造
    /// </summary>
    public struct stIFDTag
    {
        /// <summary>
        /// IFDタグ
        /// </summary>
        public int iId;
        /// <summary>
        /// タグ
        /// </summary>
        public string sTag;
    }
}
