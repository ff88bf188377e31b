using System;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// This Message hides Exception.Message; a message given to a constructor is passed to the
    /// base too, so a caller holding the object as Exception reads it. ID is 0 when only a
    /// message is given.
    /// </summary>
    public class BaseException : Exception
    {
        public string Message { get { return m_Message; } set { m_Message = value; } }

        protected string m_Message = string.Empty;

        protected int m_ID;

        public int ID { get { return m_ID; } set { m_ID = value; } }

        public BaseException(int id)
        {
            this.m_ID = id;
        }

        public BaseException(int id, string message) : base(message)
        {
            this.m_ID = id;
            this.Message = message;
        }

        public BaseException(string message) : base(message)
        {
            this.Message = message;
        }
    }
}
