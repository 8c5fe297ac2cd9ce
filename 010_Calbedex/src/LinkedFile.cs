using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Xml.Linq;

    public abstract class LinkedFile
    {

        public string FilePath;

        public bool IsLinked;

        /// <summary>
        /// Never assigned in the code here, so the base getters return null unless overridden.
        /// </summary>
        private readonly string fullElementName;

        private readonly string shortElementName;

        public abstract string GetElementName();

        protected LinkedFile(string filePath)
        {
            this.FilePath = filePath;
        }

        public virtual string GetFullElementName()
        {
            return this.fullElementName;
        }

        public virtual string GetShortElementName()
        {
            return this.shortElementName;
        }

        public virtual System.Xml.Linq.XElement ToXElementFull(Vector33 position)
        {
            System.Xml.Linq.XElement element = new System.Xml.Linq.XElement(GetElementName());
            // True only for label markers in the cloud environment; such markers skip the hybrid
            // and pure path handling below.
            bool flag = FeatureFlags.IsCloudEnvironment() && this.GetType() != typeof(EmbeddedFileReference) && this.GetType() == typeof(LabelMarker);
            PdfStateMode type = (PdfStateMode)ConfigStore.GetValue(Calbedex.Plugins.Core.Config.PluginConfigKey.PurePdfState);
            if ((type == PdfStateMode.Hybrid || type == PdfStateMode.Pure) && !flag)
            {
                // In hybrid and pure modes a file with the configured extension is written like a
                // linked file, hiding its local path, but it gets no file-name attribute unless
                // IsLinked is set.
                bool isCloudFile = this.IsLinked || Path.GetExtension(this.FilePath) == StringResolver.ResolveString(194166674);
                element.SetAttributeValue(StringResolver.ResolveString(194166662), isCloudFile ? StringResolver.ResolveString(194166709) : this.FilePath);
            }
            else
            {
                element.SetAttributeValue(StringResolver.ResolveString(194166662), this.IsLinked ? StringResolver.ResolveString(194166709) : this.FilePath);
            }
            // Linked files keep only their file name, not the full path.
            if (this.IsLinked)
            {
                element.SetAttributeValue(StringResolver.ResolveString(194166690), System.IO.Path.GetFileName(this.FilePath));
            }

            return element;
        }

        public virtual System.Xml.Linq.XElement ToXElementShort(Vector33 position)
        {
            System.Xml.Linq.XElement element = new System.Xml.Linq.XElement(GetShortElementName());
            element.SetAttributeValue(StringResolver.ResolveString(194166662), this.IsLinked ? StringResolver.ResolveString(194166709) : this.FilePath);

            // One short element name is excluded from the file-name attribute even when linked.
            if (this.IsLinked && GetShortElementName() != StringResolver.ResolveString(194166601))
            {
                element.SetAttributeValue(StringResolver.ResolveString(194166690), Path.GetFileName(this.FilePath));
            }
            return element;
        }

        public virtual XElement ToReferenceElement(string value)
        {
            System.Xml.Linq.XElement element = new System.Xml.Linq.XElement(this.GetFullElementName());
            element.SetAttributeValue(StringResolver.ResolveString(194122083), Path.GetFileName(this.FilePath));
            element.SetAttributeValue(StringResolver.ResolveString(194166648), value);
            return element;
        }
    }
