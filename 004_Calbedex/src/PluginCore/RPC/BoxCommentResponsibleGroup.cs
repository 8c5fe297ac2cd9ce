/*
 * Carries one responsible group for RPC data: its type, ID, name, category, a warning flag and the
 * BoxReviewFlowResponsible entries in it, each held in a private field behind a get/set pair with
 * no checks.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PluginCore.RPC
{
    public class BoxCommentResponsibleGroup
    {
        private BoxCommentResponsibleEnum _Type;
        public BoxCommentResponsibleEnum Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Category;
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }
        /// <summary>
        /// Starts null, and the setter keeps the reference it is given, so assign a list before
        /// adding entries; later changes to that list also show through this property.
        /// </summary>
        private List<BoxReviewFlowResponsible> _Responsibles;
        public List<BoxReviewFlowResponsible> Responsibles
        {
            get { return _Responsibles; }
            set { _Responsibles = value; }
        }
        private bool _ShowWarning;
        public bool ShowWarning
        {
            get { return _ShowWarning; }
            set { _ShowWarning = value; }
        }
    }
}
