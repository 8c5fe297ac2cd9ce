using System;
using System.Threading;
using Autodesk.Navisworks.Api;
using Xunit;

public class WizardTests
{
    // The export wizard's pages share one DocumentContext; its document is handed out only on the
    // thread that bound it.
    [Fact]
    public void WizardOptionsGiveTheDocumentOnlyOnTheBindingThread()
    {
        var options = new DocumentContext();
        var document = new Document();
        options.BindDocument(document);
        Assert.Same(document, options.GetDocument());

        Exception other = null;
        var thread = new Thread(() => { try { options.GetDocument(); } catch (Exception e) { other = e; } });
        thread.Start();
        thread.Join();
        Assert.NotNull(other);
    }

    // The Box/CAD building page labels a site with its products' descriptions; a product without one
    // (Unknown, PureBim) has no label and the lookup throws.
    [Fact]
    public void SiteProductsAreLabelledByTheirDescription()
    {
        Assert.Equal("CalbedexFreeBIM", ProductType.CalbedexFreeBim.GetDescription());
        Assert.Throws<NullReferenceException>(() => ProductType.Unknown.GetDescription());
    }
}
