/*
 * Exception for data-centre operations that stores a numeric error code from IDType in the base
 * exception. For most codes it takes its message from the application's string resources. The ID
 * property converts the stored code back to IDType.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// データセンタ用の例外
    /// </summary>
    public class DCException : BaseException
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message"></param>
        public DCException(string message) : base(message) { }

        /// <summary>
        /// エラーID種別
        /// </summary>
        public enum IDType
        {
            /// <summary>
            /// Values are implicit, running from 0 here to 9 at UserAbort, and the constructors
            /// store them as int. Inserting or reordering members changes the code of every member
            /// after the change.
            /// </summary>
            ErrorUndefined,         // 不明なエラー

            ErrorAddToDB,           // DBへの登録失敗
            ErrorUpdateToDB,        // DB更新失敗
            ErrorDeleteToDB,        // DB削除失敗

            ErrorCalcRoad,          // 線形計算失敗
            
            ErrorInput,             // インプット失敗
            ErrorInputEggShape,     // エッグ形状のインプット失敗

            ErrorSameCoordValue,    // 登録しようとした座標値既出
            
            ErrorSameName,          // 登録しようとした名称既出
            
            UserAbort,              // ユーザ中止
        }

        /// <summary>
        /// IDによるコンストラクタ
        /// </summary>
        /// <param name="id"></param>
        public DCException(IDType id)
            : base((int)id)
        {
            // Sets Message from resources for each listed code. For ErrorInputEggShape and any
            // value outside the enum, Message stays whatever the base constructor gave it.
            switch (id)
            {
                case IDType.ErrorInputEggShape:
                default:
                    break;

                case IDType.ErrorUndefined:
                    Message = Properties.Resources.DCExceptionMes_ErrorUndefined;
                    break;

                case IDType.ErrorAddToDB:
                    Message = Properties.Resources.DCExceptionMes_ErrorAddToDB;
                    break;

                case IDType.ErrorUpdateToDB:
                    Message = Properties.Resources.DCExceptionMes_ErrorUpdateToDB;
                    break;

                case IDType.ErrorDeleteToDB:
                    Message = Properties.Resources.DCExceptionMes_ErrorDeleteToDB;
                    break;

                case IDType.ErrorCalcRoad:
                    Message = Properties.Resources.DCExceptionMes_ErrorCalcRoad;
                    break;

                case IDType.ErrorInput:
                    Message = Properties.Resources.DCExceptionMes_ErrorInput;
                    break;

                case IDType.ErrorSameCoordValue:
                    Message = Properties.Resources.DCExceptionMes_ErrorSameCoordValue;
                    break;

                case IDType.ErrorSameName:
                    Message = Properties.Resources.DCExceptionMes_ErrorSameName;
                    break;

                case IDType.UserAbort:
                    Message = Properties.Resources.DCExceptionMes_UserAbort;
                    break;
            }
        }

        /// <summary>
        /// IDと詳細文によるコンストラクタ
        /// </summary>
        /// <param name="id"></param>
        /// <param name="message"></param>
        public DCException(IDType id, string message)
            : base((int)id, message) { }

        /// <summary>
        /// エラーID種別の取得
        /// </summary>
        public IDType ID
        {
            // Casts the stored int back without any range check, so an int that matches no member
            // comes back as an unnamed IDType value.
            get { return (IDType)m_ID; }
            set { m_ID = (int)value; }
        }
    }
}
