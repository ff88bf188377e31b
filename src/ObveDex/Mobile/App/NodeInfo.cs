/*
 * Holds what one node carries: whether it is a group, a code or not yet set, its text, and a
 * current and a new CodeAttribute.
 */
using System;

namespace ObveDex.Mobile.App
{
    class NodeInfo
    {
        #region Enum
        public enum NodeType
        {
            Group, Code, Null
        }
        #endregion

        #region Field
        NodeType m_type;
        string m_text;
        CodeAttribute m_code;
        CodeAttribute m_NewCode;
        #endregion

        public NodeInfo()
        {
            // A new node starts as Null until a caller assigns Group or Code, and the other fields
            // stay null.
            m_type = NodeType.Null;
        }

        #region Property
        public NodeType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public CodeAttribute Code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        public CodeAttribute NewCode
        {
            get { return m_NewCode; }
            set { m_NewCode = value; }
        }
        #endregion
    }
}
