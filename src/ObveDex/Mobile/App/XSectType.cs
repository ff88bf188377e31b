/*
 * Pairs cross-section type records with build-form templates and derives an ID and a display name
 * from them. The constructors create both lists, and callers fill them through the getters. The
 * internal constructor starts the template list with one entry. Name is built from the templates
 * on first read and cached. Clear empties both lists and the cache, so the next read rebuilds the
 * name.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DBManager;

    public class XSectType
    {
        private List<DbXSectType> xsectTypeField;
        private List<DbBuildFormTemplate> templateField;

        /// <summary>
        /// Gets DbXSectType object.
        /// </summary>
        public List<DbXSectType> DbXSectTypeList
        {
            get
            {
                return this.xsectTypeField;
            }
        }

        /// <summary>
        /// Gets DbBuildFormTemplate object.
        /// </summary>
        public List<DbBuildFormTemplate> DbTemplateList
        {
            get
            {
                return this.templateField;
            }
        }

        /// <summary>
        /// Returns 0 when there are no templates, otherwise the ID of the first template.
        /// </summary>
        public int TemplateID
        {
            get
            {
                if (templateField.Count <= 0)
                {
                    return 0;
                }
                return this.templateField[0].TemplateID;
            }
        }

        /// <summary>
        /// Gets the ID of cross section type.
        /// </summary>
        public int XSectionsID
        {
            get
            {
                // Reads the first cross-section type entry, so at least one must have been added
                // before this is read.
                return this.xsectTypeField[0].XSectionsID;
            }
        }

        /// <summary>
        /// Gets the name of cross section type.
        /// </summary>
        public string Name
        {
            get
            {
                // An empty nameField means not built yet. Once built, the name stays cached, so
                // templates added later are not shown until Clear resets it.
                if (nameField == string.Empty)
                {
                    List<DbBuildFormTemplate> listField = new List<DbBuildFormTemplate>();
                    foreach (var template in this.templateField)
                    {
                        // Skips a template whose name was already used, so templates named A, B, A
                        // give "A/B".
                        var add = listField.Find(temp => temp.Name == template.Name);
                        if (add == null)
                        {
                            // The slash goes only between names, never before the first one.
                            if (nameField.Length > 0)
                            {
                                nameField += "/";
                            }
                            nameField += template.Name;
                            listField.Add(template);
                        }
                    }
                    // With no templates, or only templates with empty names, the result stays
                    // empty and is rebuilt on each read.
                    if (nameField.Length <= 0)
                    {
                        return "";
                    }
                    return this.nameField;
                }
                return this.nameField;
            }
        }

        string nameField = string.Empty;

        public XSectType()
        {
            xsectTypeField = new List<DbXSectType>();
            templateField = new List<DbBuildFormTemplate>();
        }

        internal XSectType(DbBuildFormTemplate template)
        {
            xsectTypeField = new List<DbXSectType>();
            templateField = new List<DbBuildFormTemplate>();
            templateField.Add(template);
        }

        /// <summary>
        /// Clears both lists and the cached name, so Name is rebuilt after Clear.
        /// </summary>
        public void Clear()
        {
            xsectTypeField.Clear();
            templateField.Clear();
            nameField = string.Empty;
        }
    }
}
