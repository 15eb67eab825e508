/*
 * Holds a two-dimensional boolean mask indexed [x, y] together with its width and height. The
 * constructor allocates an all-false array of the given size. It fills that array only when the
 * supplied data has exactly the same dimensions. copyMaskData does that size check and is shared
 * by the constructor and Clone, so a clone gets its own array rather than a reference to this one.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;

using clsImgAggrPrj;

namespace WAngler
{
    /* マスクデータ用クラス */
    public class clsMaskData : ICloneable
    {
        /* マスクデータ */
        public bool[,] m_arrMaskData;
        private int m_iWidth;
        private int m_iHeight;

        /* コンストラクタ */
        public clsMaskData(int iWidth = 0 , int iHeight = 0 , bool[,] arrData = null)
        {
            m_iWidth = iWidth;
            m_iHeight = iHeight;

            // With the default arguments the array is 0 by 0, so any non-empty array later passed
            // to copyMaskData fails the size check and is ignored.
            m_arrMaskData = new bool[iWidth, iHeight];

            if (arrData != null)
            {
                // コピー
                copyMaskData(arrData);
            }
        }

        /*---------------------------*/
        /*  メソッド(関数)         */
        /*---------------------------*/
        /* クローン */
        public clsMaskData Clone()
        {
            // The default instance starts with a 0 by 0 array, which is replaced just below by one
            // sized from this instance before the copy.
            clsMaskData cClone = new clsMaskData();

            /* 値はコピー */
            cClone.m_iWidth = m_iWidth;
            cClone.m_iHeight = m_iHeight;
            cClone.m_arrMaskData = new bool[m_iWidth, m_iHeight];
            cClone.copyMaskData(m_arrMaskData);

            return cClone;
        }
        // ICloneable Members
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /* マスクデータをコピー */
        public bool copyMaskData(bool[,] arrData)
        {
            bool bRtn = false;

            // Mismatched sizes leave the mask unchanged and return false; a null arrData throws
            // here because GetLength is called on it.
            if (m_arrMaskData.GetLength(0) == arrData.GetLength(0) && m_arrMaskData.GetLength(1) == arrData.GetLength(1))
            {
                // Each parallel task handles one y and writes only elements with that y, so no two
                // tasks write the same element.
                System.Threading.Tasks.Parallel.For(0, arrData.GetLength(1), y =>
                {
                    for (int x = 0; x < arrData.GetLength(0); x++)
                    {
                        m_arrMaskData[x, y] = arrData[x,y];
                    }
                });
                bRtn = true;
            }
            
            return bRtn;
        }
    }
}
