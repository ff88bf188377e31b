/*
 * Shows a recorded-measurement message through UIParts.MesBoxTimerForm, optionally signalling on
 * the TS guide light while it shows. Each public method builds a MessageLoad, attaches a static
 * handler to its event, and calls its ShowRecordedMessage. MessageLoad reads InportExportPrmIO.
 * When RecordGuide is set, it switches the Lumiguide setting to a different value, raises the
 * event, then restores the original setting and disposes the container. The event's sender is the
 * MessageData given to MessageLoad, or null, and the bool overload reads Mode from it.
 */
using System;
using System.ComponentModel;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    public class MesBoxTimerFormEx
    {
        public static void ShowRecordedMessage()
        {
            // No data is passed, so the event's sender is null. The handler does not use it.
            MessageLoad eve = new MessageLoad(null);
            eve.MesBoxTimerLoad += new EventHandler(MessageBox_Load_Normal);
            eve.ShowRecordedMessage();
        }

        private static void MessageBox_Load_Normal(object sender, EventArgs e)
        {
            // Exceptions are caught here and shown. They never leave the event call, so
            // MessageLoad always goes on to restore the guide light.
            try
            {
                UIParts.MesBoxTimerForm.ShowRecordedMessage();
            }
            catch (Exception e1)
            {
                ExceptionMessage.Show(e1);
            }
        }

        public static void ShowRecordedMessage(bool mode)
        {
            MessageData mdata = new MessageData();
            mdata.Mode = mode;

            MessageLoad eve = new MessageLoad(mdata);
            eve.MesBoxTimerLoad += new EventHandler(MessageBox_Load_Bool);
            eve.ShowRecordedMessage();
        }

        private static void MessageBox_Load_Bool(object sender, EventArgs e)
        {
            try
            {
                // The sender is the MessageData built in ShowRecordedMessage(bool), not the
                // MessageLoad instance.
                MessageData md = (MessageData)sender;
                UIParts.MesBoxTimerForm.ShowRecordedMessage(md.Mode);
            }
            catch (Exception e1)
            {
                ExceptionMessage.Show(e1);
            }
        }

        public static void ShowRecordedMessageEx()
        {
            MessageLoad eve = new MessageLoad(null);
            eve.MesBoxTimerLoad += new EventHandler(MessageBox_Load_NormalEx);
            eve.ShowRecordedMessage();
        }

        private static void MessageBox_Load_NormalEx(object sender, EventArgs e)
        {
            try
            {
                UIParts.MesBoxTimerForm.ShowRecordedMessageEx();
            }
            catch (Exception e1)
            {
                ExceptionMessage.Show(e1);
            }
        }

        class MessageLoad
        {
            MessageData m_Data;

            //イベント・デリゲート定義
            /// <summary>
            /// イベントデリゲート
            /// </summary>
            public event EventHandler MesBoxTimerLoad;

            public MessageLoad(MessageData data)
            {
                // With null data, m_Data stays null, and that null becomes the event's sender.
                if (data != null)
                {
                    m_Data = data;
                }
            }

            public void ShowRecordedMessage()
            {

                InportExportPrmIO mInportExportPrmIO = new InportExportPrmIO();
                // Settings are re-read on every call, so a RecordGuide change takes effect on the
                // next message.
                mInportExportPrmIO.Read();

                //合図する
                if (true == mInportExportPrmIO.RecordGuide)
                {
                    IContainer components = null;
                    components = new Container();
                    TSControl TSC = new TSControl(components);
                    TSControl.LumiguideSwitch lumiguide = TSC.Lumiguide;
                    // If the current value is the one numbered 1, this picks 3; otherwise it picks
                    // 1. The new value therefore always differs from the current one.
                    TSControl.LumiguideSwitch switch0 = (TSControl.LumiguideSwitch)((TSControl.LumiguideSwitch)1 == lumiguide ? 3 : 1);
                    TSC.Lumiguide = switch0;

                    if (MesBoxTimerLoad != null)
                    {
                        // The handler runs while the guide light holds the switched value, so the
                        // message appears during the signal.
                        MesBoxTimerLoad(m_Data, EventArgs.Empty);
                    }

                    // Restores the value read before switching and releases the container that
                    // owns the TSControl.
                    TSC.Lumiguide = lumiguide;
                    components.Dispose();
                }
                else
                {
                    //合図しないで、計測中を表示する
                    if (MesBoxTimerLoad != null)
                    {
                        MesBoxTimerLoad(m_Data, EventArgs.Empty);
                    }

                }
            }
        }

        //送付データ定義クラス
        class MessageData
        {
            bool m_Mode;
            public bool Mode
            {
                get { return m_Mode; }
                set { m_Mode = value; }
            }
        }
    }
}
