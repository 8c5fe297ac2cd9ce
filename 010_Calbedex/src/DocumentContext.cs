/*
 * Holds a document's source path, size, labels and model entries, and guards access to the bound
 * Document by thread. BindDocument records the calling thread, and GetDocument returns the
 * document only on that same thread.
 */
using Autodesk.Navisworks.Api;
using System;
using System.Collections.Generic;
using System.Threading;

public sealed partial class DocumentContext
{
    public sealed partial class ModelEntry
    {
        public Model Model;

        public string Title;

        public string Location;
    }

    public string SourcePath;

    public long SizeBytes;

    public NamedCounter Settings;

    public string Label;

    public bool IsEnabled;

    public List<ModelEntry> Entries = new List<ModelEntry>();

    private Document document;

    private Thread ownerThread;

    public string DisplayName;

    public DocumentContext()
    {
    }

    public void BindDocument(Document boundDocument)
    {
        ownerThread = Thread.CurrentThread;
        document = boundDocument;
    }

    public Document GetDocument()
    {
        // Before BindDocument runs, ownerThread is null, so every call throws; after binding, only
        // the binding thread gets the document.
        if (Thread.CurrentThread != ownerThread)
        {
            throw new InvalidOperationException(StringResolver.ResolveString(194193402));
        }
        return document;
    }

    public SiteSource CreateDocumentInfo()
    {
        return new SiteSource(SourcePath, DisplayName, 0);
    }
}
