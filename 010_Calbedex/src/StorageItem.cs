/*
 * Plain settable data for a stored item: id, name, size, path and a ProductType list.
 */
using System.Collections.Generic;

public class StorageItem
{
    public long Id { get; set; }

    public string Name { get; set; }

    public List<ProductType> Children { get; set; }

    public long Size { get; set; }

    public string Path { get; set; }
}
