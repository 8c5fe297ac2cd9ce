[System.CodeDom.Compiler.GeneratedCode("NSwag", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal interface IUpdateClient
{
    UpdateRecord UpdateItem(UpdateRecord body);

    System.Threading.Tasks.Task<UpdateRecord> UpdateItemAsync(UpdateRecord body, System.Threading.CancellationToken cancellationToken);
}
