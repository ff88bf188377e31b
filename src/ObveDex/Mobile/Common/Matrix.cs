/*
 * Dense double matrices held in a two-dimensional array, with Col as the first index and Row as
 * the second, supporting sum, difference, product, scalar product, transpose, identity and
 * inverse. Inverse copies its input, factors the copy with ludcmp and solves against the identity
 * with lubksb. It then refines the result for up to five rounds: it forms A·X − I, solves that
 * through the same factors and subtracts the correction, stopping when mtxjdg finds every
 * correction entry within MAC_EPS.
 */
using System;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// Matrixクラス
    /// 行列の操作
    /// @ 和 差 積 [ｋ×Ａ]また逆行列を求める
    /// </summary>
    public class Matrix
    {
        // 下位桁の切り捨て定数
        private const double TINY = 1.0e-20;

        // マシンの精度
        private const double MAC_EPS = 2.220446049250313E-16;

        // パラメータエラー
        private const int PARAM_ERROR = -1;

        /// <summary>
        /// 行列保存用の2次配列
        /// </summary>
        private double[,] m_matrix;

        /// <summary>
        /// 行数
        /// </summary>
        private int m_Col;

        /// <summary>
        /// 列数
        /// </summary>
        private int m_Row;

        /// <summary>
        /// 列数プロパティ
        /// </summary>
        public int Col
        {
            get { return m_Col; }
        }

        /// <summary>
        /// 行数プロパティ
        /// </summary>
        public int Row
        {
            get { return m_Row; }
        }

        /// <summary>
        /// インデクサ
        /// </summary>
        public double this[int ColN, int RowN]
        {
            get
            {
                if (ColN > m_Col || RowN > m_Row) { throw new IndexOutOfRangeException(); }
                return m_matrix[ColN, RowN];
            }
            set
            {
                if (ColN > m_Col || RowN > m_Row) { throw new IndexOutOfRangeException(); }
                m_matrix[ColN, RowN] = value;
            }
        }

        /// <summary>
        /// Matrixクラスのコンストラクタ
        /// Double型Matrixを引数にとり、要素に代入
        /// </summary>
        public Matrix(double[,] matrixD)
        {
            // Elements are copied, so later changes to matrixD do not reach this matrix; Col takes
            // the first dimension and Row the second.
            m_matrix = new double[matrixD.GetLength(0), matrixD.GetLength(1)];
            for (int i = 0; i < matrixD.GetLength(0); i++)
            {
                for (int j = 0; j < matrixD.GetLength(1); j++)
                {
                    m_matrix[i, j] = matrixD[i, j];
                }
            }
            m_Col = matrixD.GetLength(0);
            m_Row = matrixD.GetLength(1);
        }


        /// <summary>
        /// Matrixクラスのコンストラクタ
        /// 引数のMatrixをコピーして作成する。
        /// </summary>
        public Matrix(Matrix matrixD)
        {
            // Inverse relies on this copy, because ludcmp overwrites the matrix it is given.
            m_matrix = new double[matrixD.Col, matrixD.Row];
            for (int i = 0; i < matrixD.Col; i++)
            {
                for (int j = 0; j < matrixD.Row; j++)
                {
                    m_matrix[i, j] = matrixD[i, j];
                }
            }
            m_Col = matrixD.Col;
            m_Row = matrixD.Row;
        }

        /// <summary>
        /// Matrixクラスのコンストラクタ
        /// 要素の初期化
        /// </summary>
        public Matrix(int N)
        {
            m_matrix = new double[N, N];
            for (int i = 0; i < N; i++)
            {
                for (int j = 0; j < N; j++)
                {
                    m_matrix[i, j] = 0.0;
                }
            }
            m_Col = m_Row = N;
        }

        /// <summary>
        /// Matrixクラスのコンストラクタ
        /// 要素の初期化
        /// </summary>
        public Matrix(int ColN,int RowN)
        {
            m_matrix = new double[ColN, RowN];
            for (int i = 0; i < ColN; i++)
            {
                for (int j = 0; j < RowN; j++)
                {
                    m_matrix[i, j] = 0.0;
                }
            }
            m_Col = ColN;
            m_Row = RowN;
        }

        /// <summary>
        /// Matrixクラスのコンストラクタ
        /// double[]配列から代入
        /// </summary>
        public Matrix(double[] A)
        {
            // Builds a column vector of size Num×1; an empty array gives 0×1.
            int Num = A.Length;
            m_matrix = new double[Num, 1];
            for (int i = 0; i < Num; i++)
            {
                m_matrix[i, 0] = A[i];
            }
            m_Col = Num;
            m_Row = 1;
        }

//------------------------------------
// 演算子の定義
//------------------------------------
        /// <summary>
        /// 乗算
        /// </summary>
        public static Matrix operator *(Matrix A, Matrix B)
        {
            // 行列の初期化
            Matrix ret = new Matrix(A.Col, B.Row);


            // The check requires A.Row == B.Col, and the result is A.Col×B.Row. Example: 2×3 times
            // 3×4 gives 2×4, each entry a sum of three products.
            if (A.Row != B.Col)
            {
                throw new ArgumentException();
            }

            // もとめる
            for (int i = 0; i < A.Col; i++)
            {
                for (int j = 0; j < B.Row; j++)
                {
                    ret[i, j] = 0.0;
                    for (int k = 0; k < A.Row; k++)
                    {
                        // Pairs with a zero factor are skipped, which leaves the sum unchanged for
                        // finite values.
                        if (A[i, k] != 0 && B[k, j] != 0)
                        {
                            // i行 j列の要素に A(i,k) × B(k,j) を加算
                            ret[i, j] += A[i, k] * B[k, j];
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 加算
        /// </summary>
        public static Matrix operator +(Matrix A, Matrix B)
        {
            // 行列のサイズチェック
            if (A.Col != B.Col || A.Row != B.Row)
            {
                // Both operands must have identical dimensions; the result has the same shape.
                throw new ArgumentException();
            }

            // 行列の定義
            Matrix ret = new Matrix(A.Col, B.Row);

            for (int i = 0; i < A.Col; i++)
            {
                for (int j = 0; j < A.Row; j++)
                {
                    ret[i, j] = A[i, j] + B[i, j];
                }
            }
            return ret;
        }

        /// <summary>
        /// 減算
        /// </summary>
        public static Matrix operator -(Matrix A, Matrix B)
        {
            // 行列のサイズチェック
            if (A.Col != B.Col || A.Row != B.Row)
            {
                throw new ArgumentException();
            }

            // 行列定義
            Matrix ret = new Matrix(A.Col, A.Row);

            for (int i = 0; i < A.Col; i++)
            {
                for (int j = 0; j < A.Row; j++)
                {
                    ret[i, j] = A[i, j] - B[i, j];
                }
            }
            return ret;
        }

        /// <summary>
        /// 転置
        /// </summary>
        public static Matrix Transport(Matrix A)
        {
            // 転置行列の定義
            Matrix ret = new Matrix(A.Row, A.Col);

            // Entry (i, j) moves to (j, i), so a Col×Row input becomes Row×Col.
            for (int i = 0; i < A.Col; i++)
            {
                for (int j = 0; j < A.Row; j++)
                {
                    ret[j, i] = A[i, j];
                }
            }
            return ret;
        }

        /// <summary>
        /// 単位行列を作成
        /// </summary>
        public static Matrix UnitMatrix(Matrix A)
        {
            int n_c = A.Col;
            int n_r = A.Row;
            // Only square input is accepted, and the result is n×n with n = A.Col.
            if (n_c != n_r)
            {
                throw new ArgumentException();
            }
            return UnitMatrix(n_c);
        }

        /// <summary>
        /// 単位行列を作成
        /// </summary>
        public static Matrix UnitMatrix(int n)
        {
            // 行列定義
            Matrix ret = new Matrix(n, n);

            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    // 対角要素のみ1／それ以外は0
                    ret[i, j] = (i == j) ? 1 : 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// 定数倍
        /// </summary>
        public static Matrix operator *(Matrix A, double k)
        {
            // 定数倍用倍行列を定義
            Matrix ret = new Matrix(A.Col, A.Row);

            // Each entry is multiplied by k into a new matrix, and A is left unchanged.
            for (int i = 0; i < A.Col; i++)
            {
                for (int j = 0; j < A.Row; j++)
                {
                    ret[i, j] = k * A[i, j];
                }
            }
            return ret;
        }

        /// <summary>
        /// 逆行列を求める。
        /// LU分解を利用した逆行列を求める。
        /// </summary>
        public static Matrix Inverse(Matrix A)
        {
            int col = A.Col;
            int row = A.Row;

            if (col != row)
            {
                throw new ArgumentException();
            }
            int n = col;    // 行・列数
            
            //-----初期変数定義----
            int[] index = new int[n];
            double param = 1;
            // po is the working copy that ludcmp overwrites. po0 becomes the identity used in the
            // residual, and po1 starts as that identity and turns into the inverse estimate.
            Matrix po = new Matrix(A);
            Matrix result = new Matrix(n);
            Matrix po0 = new Matrix(n);
            po0 = UnitMatrix(n);
            Matrix po1 = new Matrix(po0);

            // 1st part of LU decomposition
            po = ludcmp(po, index, param);

            // When a row of the input is all zero, ludcmp fills the matrix with
            // Distance.DataEmpty. That marker is detected on the first entry, and the filled
            // matrix is returned in place of an inverse.
            if ((Distance)po[0,0] == Distance.DataEmpty) { return po; }

            // 2nd part of LU decomposition
            lubksb(po, po1, index);

            //-----反復----
            for (int jj = 0; jj < 5; jj++)
            {
                //---逆行列の検査---
                Matrix pp = new Matrix(n);
                // Residual of the current estimate X = po1, which would be all zero for an exact
                // inverse.
                pp = A * po1;
                pp -= po0;

                // Solving in place through the same factors turns pp into the correction D with
                // A·D = A·X − I, so X − D is the next estimate.
                lubksb(po, pp, index);
                // If the correction never falls within MAC_EPS, the loop still ends after five
                // rounds, and the last estimate is returned either way.
                po1 -= pp;

                //--収束判定--
                if ( mtxjdg(pp) ) break;
            }

            A = po;
            po0 = po1;
            return po0;
        }

        #region 反復前処理
        /// <summary>
        /// Algorithm of LU decomposition with detecting pivot
        /// </summary>
        /// <param name="A">元行列</param>
        /// <param name="index">置換状況出力</param>
        /// <param name="d">置換の符号</param>
        /// <returns>反復行列</returns>
        private static Matrix ludcmp(Matrix A, int[] index, double d)
        {
            // Works in place on A. Afterwards the strict lower triangle holds L, with a unit
            // diagonal implied, and the rest holds U of the row-permuted matrix. The returned lu
            // is a copy of this, and index[j] records which row was swapped into row j.
            int N = A.Col;

            // 行列の要素チェック
            if (A.Col != A.Row)
            {
                throw new ArgumentException();
            }

            Matrix lu = new Matrix(N, N);
            int flagcount=0;
            d = 1.0;
            // 最大値
            double max, temp, pp, tmp;

            // 行列のスケールファクタ
            double[] size = new double[N];

            // スケーリングファクタの設定
            // i におけるベクトル長さの逆数
            for (int i = 0; i < N; i++)
            {
                // Each row's scale is the reciprocal of its largest absolute entry, so pivots are
                // compared relative to their own row. Example: row [2, −5, 1] has max 5 and scale
                // 0.2.
                max = 0;
                for (int j = 0; j < N; j++)
                {
                    temp = Math.Abs(A[i, j]);
                    if (temp > max)
                    {
                        max = temp;
                    }
                }
                // An all-zero row makes the matrix singular, so every entry of A is set to the
                // DataEmpty marker and A itself is returned.
                if (max == 0)
                {
                    for (int ilop = 0; ilop < N; ilop++)
                    {
                        for (int jlop = 0; jlop < N; jlop++)
                        {
                            A[ilop, jlop] = (double)Distance.DataEmpty;
                        }
                    }
                    return A;
                }
                size[i] = 1 / max;
            }

            for (int j = 0; j < N; j++)
            {
                // Entries of column j above the diagonal become U values: the original value minus
                // the products of the L and U parts already computed.
                for (int i = 0; i < j; i++)
                {
                    pp = A[i, j];
                    for (int k = 0; k < i; k++)
                    {
                        pp -= A[i, k] * A[k, j];
                    }
                    A[i, j] = pp;
                }

                // 最初の掃き出し行の検索
                max = 0;
                // Entries on and below the diagonal get the same reduction, and the largest scaled
                // magnitude picks the pivot; because of >=, a later row wins a tie.
                for (int i = j; i < N; i++)
                {
                    pp = A[i, j];
                    for (int k = 0; k < j; k++)
                    {
                        pp -= A[i, k] * A[k, j];
                    }
                    A[i, j] = pp;
                    tmp = size[i] * Math.Abs(pp);
                    if (tmp >= max)
                    {
                        max = tmp;
                        flagcount = i;
                    }
                }

                // 行の交換
                if (j != flagcount)
                {
                    // Whole rows are swapped, so L entries already computed move with them, and
                    // the displaced row's scale moves to flagcount to stay with its row.
                    for (int k = 0; k < N; k++)
                    {
                        tmp = A[flagcount, k];
                        A[flagcount, k] = A[j, k];
                        A[j, k] = tmp;
                    }
                    d = -d;
                    size[flagcount] = size[j];
                }
                index[j] = flagcount;

                // Making Matrix to be regular.
                if (A[j, j] == 0.0)
                {
                    // An exactly zero pivot becomes 1e−20, so the division below stays finite.
                    A[j, j] = TINY;
                }
                // 最初の掃き出し行の割り算：本来はこの操作は
                // 最後の行でも計算されるが、結果に影響を及ぼすのは
                // 正則行列でない時のみであり、その場合はA[][]が０
                // とならずチェックが必要となるので、除外する。
                if (j != N)
                {
                    // Entries below the pivot are divided by it to become the L multipliers of
                    // column j.
                    tmp = 1.0 / A[j, j];
                    for (int i = j + 1; i < N; i++)
                    {
                        A[i, j] *= tmp;
                    }
                }
            }
            // COPY DATA IN ORDER THAT LU'ill be return.
            for (int i = 0; i < N; i++)
            {
                for (int j = 0; j < N; j++)
                {
                    lu[i, j] = A[i, j];
                }
            }

            return lu;
        }
        #endregion

        #region 反復計算
        /// <summary>
        /// Algorithm for the reverse backspace through LU decomposition
        /// </summary>
        /// <param name="A">行列A</param>
        /// <param name="index">索引行列 ludcmpの出力を使う</param>
        /// <param name="B">行列B</param>
        private static void lubksb(Matrix A, Matrix B, int[] index)
        {
            // 行列の要素チェック
            if (A.Col != A.Row)
            {
                throw new ArgumentException();
            }
            // Solves in place for each column of B using the factors and row order from ludcmp;
            // afterwards column i holds the solution for the original column i, so an identity B
            // yields the inverse.
            int N = A.Col;
            int j;
            int iii = 0;
            int ip, ii, i;
            double summ = 0.0;

            // just was adding the loop variables.
            for (i = 0; i < N; i++)
            {
                iii = 0;
                j = 0;
                for(;j<N;j++)
                {
                    // Row exchanges are replayed in the order ludcmp recorded them as the forward
                    // pass moves down.
                    ip = index[j];      // ludcmp機能分解のpivotの結果を代入
                    summ = B[ip, i];
                    B[ip, i] = B[j, i];     //bを新bの行に代入

                    // 最初の非ゼロ要素が見つかるまでは前進代入を省略する
                    if (iii != 0)
                    {
                        // iii は最初の非ゼロ要素の行 + 1
                        for (ii = iii - 1; ii <= j - 1; ii++)
                        {
                            // L has a unit diagonal, so forward substitution needs no division.
                            summ -= A[j, ii] * B[ii, i];
                        }
                    }
                    else if (summ != 0.0)
                    {
                        // Holds the first row with a nonzero value, counted from one, so zero
                        // terms before it are skipped in later rows.
                        iii = j + 1;
                    }

                    B[j, i] = summ;
                }
                // Back substitution with U runs from the last row upward, dividing by each
                // diagonal entry.
                j = N - 1;
                for(;j>=0;j--)
                {
                    summ = B[j, i];

                    for (ii = j + 1; ii < N; ii++)
                    {
                        summ -= A[j, ii] * B[ii, i];
                    }
                    B[j, i] = summ / A[j, j];
                }
            }
        }
        #endregion

        #region 反復チェック
        /// <summary>
        /// 反復判定
        /// </summary>
        private static bool mtxjdg(Matrix R)
        {
            // Checks the leading R.Col×R.Col block, which is the whole matrix when it is square as
            // in Inverse. The result is true when every entry is within MAC_EPS in absolute value,
            // and false at the first larger one.
            for (int i = R.Col, j = 0; j < i; j++)
            {
                for (int k = 0; k < i; k++)
                {
                    if (Math.Abs(R[j, k]) > MAC_EPS)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
