/// <summary>
/// Maps each of seven input types to its own result; two of the results are a file response
/// collection and a DownloadInfo.
/// </summary>
internal interface IEntityConverter
{
    OutputA ConvertA(InputA input);
    OutputB ConvertB(InputB input);
    OutputC ConvertC(InputC input);
    OutputD ConvertD(InputD input);
    FileResponseCollection ConvertE(InputE input);
    OutputF ConvertF(InputF input);
    DownloadInfo ConvertG(InputG input);
}
