namespace PluginCore.RPC
{
    /// <summary>
    /// Pairs a Calbedex FM match name with the name of a Revit room parameter.
    /// </summary>
    public class RevitFmRoomMapping
    {
        public string CalbedexFmMatchName { get; set; }

        public string RevitParameterName { get; set; }
    }
}
