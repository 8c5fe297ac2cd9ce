/*
 * Uploads the archive of each export package that has a linked item or is in fallback mode, and
 * stores on the matching agent the name the archive was written under. Names are requested in one
 * batch sized to the number of qualifying packages, then handed out in order. The counting filter
 * and the loop filter must stay identical, or names would run out or be left over.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

internal sealed class DocumentUploader
{
    private readonly ApiContext _context;

    public DocumentUploader(ApiContext context)
    {
        _context = context;
    }

    /// <summary>
    /// Agents and packages are paired by index, so agents needs at least as many entries as
    /// packages.
    /// </summary>
    internal void UploadDocuments(List<Agent> agents, List<CadExportPackage> packages)
    {
        int uploadCount = packages.Count(package => package.Items.Any(file => file.IsLinked) || package.GetFallbackMode());
        List<string> names = RequestNames(_context.fgn(), uploadCount);
        AccessLevel accessLevel = _context.wob.wvl;
        BlobWriter writer = new BlobWriter(accessLevel.GetHelpUrl(), new TimeSpan?(TimeSpan.FromMinutes(20.0)));
        // Advances only for uploaded packages: if packages 0 and 2 qualify, they get names[0] and
        // names[1].
        int nameIndex = 0;
        for (int i = 0; i < packages.Count; ++i)
        {
            Agent agent = agents[i];
            CadExportPackage package = packages[i];
            if (package.Items.Any(file => file.IsLinked) || package.GetFallbackMode())
            {
                string filePath = Path.Combine(package.wre, package.archiveFileName);
                string name = names[nameIndex];
                byte[] data = File.ReadAllBytes(filePath);
                string fingerprint = HashHelper.ComputeFingerprint(data);
                writer.__n7e309218e696a721aedec45b(data, Path.GetFileName(filePath), name, fingerprint);
                agent.wnb = name;
                ++nameIndex;
            }
        }
    }

    private List<string> RequestNames(long projectId, int count)
    {
        IProjectApi api = FeatureFlags.gbg().__n37717e9bdc05190c19318c4a();
        return api.GetNames(projectId, new SizeLimit(count));
    }
}
