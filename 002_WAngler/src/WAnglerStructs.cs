/*
 * Plain data holders shared by the analysis, averaging, mask-editing and display code. The structs
 * carry per-point plot values, averaging settings and geometry, and are copied by value. The
 * classes record the previous scale, brightness and range ring, and are shared by reference
 * wherever they are passed. No type holds logic beyond constructors that assign fields.
 */
using System;
using System.Drawing;

using clsImgAggrPrj;

namespace WAngler
{
    /// <summary>
    /// 解析用データ 1点 (X, I, σ と Log/Ln/Kratky 用の計算値)
    /// </summary>
    public struct stAnalysisData
    {
        /// <summary>
        /// With X = 0.1 and I = 100, the derived fields hold X^2 = 0.01, log10(X) = -1, I*X^2 = 1
        /// and log10(I) = 2.
        /// </summary>
        public double dFirst;       // X (Q 等)
        public double dFirstSq;     // X^2
        public double dLogFirst;    // log10(X)
        public double dI;
        public double dSigma;
        public double dIQ2;         // I*X^2
        /// <summary>
        /// σ is scaled by the same X^2 as dIQ2. For example, σ = 5 at X = 0.1 gives 0.05, so the
        /// error bar keeps its ratio to the Kratky point.
        /// </summary>
        public double dIQ2Sigma;    // σ*X^2
        public double dLogI;
        public double dLogSigma;
        public double dLnI;
        public double dLnSigma;
    }

    /// <summary>
    /// AbsSubtract 行データ
    /// </summary>
    public struct stPlotParam
    {
        public double dX;
        public double dXsq;
        public double dY;
        public double dYlog;
        public double dSigmaY;
    }

    /// <summary>
    /// 平均化処理の共通設定
    /// </summary>
    public struct stAveragingInfo
    {
        public string sInputPath;           // 入力フォルダ
        public string sOutputPath;          // 出力フォルダ
        public string sMaskFile;            // マスクファイル
        public bool bMaskFlg;               // マスク使用
        public bool bNormlize;              // 規格化する
        public bool bSubtractDark;          // Dark減算する
        public bool bDarkCount;             // Darkカウントを使う
        public bool bUseFactor;             // 係数で規格化
        public double dMultiplier;          // 係数
        public double dDarkFactor;          // Darkカウント平均
        public double dSampleThickness;     // 試料厚
        public double dPixPitch;            // 積算ピッチ
        /// <summary>
        /// iColIndex is a 0-based position, while sColNo is the counter's id string. Both are kept,
        /// so they must refer to the same column.
        /// </summary>
        public int iColIndex;               // 規格化に使うカウンター列 (0始まり)
        public string sColNo;               // 規格化に使うカウンターId
        public string sCounterFile;         // カウンターファイル
        public string sDarkCounterFile;     // Darkのカウンターファイル
        /// <summary>
        /// This is a bit sum, so several processing methods can be set at once. Test it with a
        /// bitwise AND rather than with equality.
        /// </summary>
        public int iProcessAll;             // 処理方法 (emProcess のビット)
        public string sPrcAllAveName;       // 全平均の名称
        public emOutputType emOutputType;   // 出力単位
        /// <summary>
        /// cFacility and arrRange are references, so copying this struct shares the same facility
        /// object and range array between the copies.
        /// </summary>
        public clsFacility cFacility;       // 施設
        public clsRangeSpecification[] arrRange;    // 範囲指定
    }

    /// <summary>
    /// 平均化の処理単位 (1ファイル、または平均する複数ファイル)
    /// </summary>
    public struct stAveragingProcess
    {
        public string[] arrFile;
        public string sProcessName;
        /// <summary>
        /// Together with arrFile, this tells whether the unit is one file processed alone or
        /// several files averaged into sProcessName.
        /// </summary>
        public emProcessUnit emUnit;
    }

    /// <summary>
    /// 平均化パラメータ (プロット表示用)
    /// </summary>
    public struct stAverageParametor
    {
        public string sDetectorName;
        public string sDetectorModel;
        public PointF pfCenter;
        public double dWavelength;
        public double dDistance;
        public double dHorizontal;
        public double dVertical;
    }

    /// <summary>
    /// カテゴリ平均の情報 (Subtract_2)
    /// </summary>
    public struct stAverageInfo
    {
        public string[] arrCounterFile;
        public double dAverage;
        public string sFacilityId;
        public string sCol0Id;
        public string sCol0Name;
        public int iCol0Index;
        public string sCol1Id;
        public string sCol1Name;
        public int iCol1Index;
    }

    /// <summary>
    /// マスク矩形範囲
    /// </summary>
    public struct stRangePoint
    {
        public Point pStart;
        public Point pLast;
    }

    /// <summary>
    /// 施設情報 (一覧のみ保持)
    /// </summary>
    public struct stFacilityInfo
    {
    }

    /// <summary>
    /// カウンター列ごとの倍率
    /// </summary>
    public struct stStandardFactor
    {
        public string sId;
        public string sName;
        public double dFactor;
    }

    /// <summary>
    /// 画素の強度表示
    /// </summary>
    public struct stShowIntensityInfo
    {
        public int x;
        public int y;
        public double intensity;

        public stShowIntensityInfo(int x, int y, double intensity)
        {
            this.x = x;
            this.y = y;
            this.intensity = intensity;
        }
    }

    /// <summary>
    /// 図形頂点の移動判定範囲
    /// </summary>
    public struct stMoveSquareArea
    {
        public Point pTopLeft;
        public Point pButtomRight;

        /// <summary>
        /// The corners are stored exactly as given, with no swapping. Passing (10, 10, 4, 4) puts
        /// pTopLeft below and to the right of pButtomRight, so callers must pass the smaller
        /// coordinates first.
        /// </summary>
        public stMoveSquareArea(int iX1, int iY1, int iX2, int iY2)
        {
            pTopLeft = new Point(iX1, iY1);
            pButtomRight = new Point(iX2, iY2);
        }
    }

    /// <summary>
    /// 校正の実測点 (デバッグ表示)
    /// </summary>
    public struct stDebugSurveyPoint
    {
        public int iIdxD;   // d値の番号
        public int iNo;     // 点番号
        public Point pos;
    }

    /// <summary>
    /// ファイル一覧の項目
    /// </summary>
    public struct stFileListInfo
    {
        public int Id;
        public string File;
    }

    /// <summary>
    /// 前回の表示倍率
    /// </summary>
    public class cScaleInfo
    {
        /// <summary>
        /// Because this is a class, every holder of the same instance sees changes to the
        /// remembered scale, size and start point.
        /// </summary>
        public double dScale;
        public long lWidth;
        public long lHeight;
        public Point pStart;
    }

    /// <summary>
    /// 前回の明るさ設定
    /// </summary>
    public class cBrightInfo
    {
        /// <summary>
        /// When the previous setting is restored, bReversal and the level values are read together,
        /// so updating only some of them mixes two settings.
        /// </summary>
        public bool bReversal;
        public double dBright;
        public long lAve;
        public long lMax;
        public long lMin;
    }

    /// <summary>
    /// 範囲リング
    /// </summary>
    public class cRangeRingInfo
    {
        public double dCenterX;
        public double dCenterY;
        public double dRadius;
        public double dHorizontal;
        public double dVertical;
        public double dInWidth;
        public double dOutWidth;
        /// <summary>
        /// A new instance has posArrCircle set to null, because no constructor fills it. Code that
        /// reads it must allow for that until it is assigned.
        /// </summary>
        public Point[] posArrCircle;
    }

    /// <summary>
    /// デバッグ出力 (出力先を開かないので閉じる物もない)
    /// </summary>
    public class clsDebugOutput : IDisposable
    {
        /// <summary>
        /// Close and Dispose both return without doing anything, so calling either one, repeatedly
        /// or in any order, has no effect.
        /// </summary>
        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}
