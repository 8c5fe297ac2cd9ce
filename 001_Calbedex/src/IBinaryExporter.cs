using System.IO;

internal interface IBinaryExporter
{
    void Export(Stream stream);
}
