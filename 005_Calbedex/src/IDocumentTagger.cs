/*
 * Adds one or many tags to a document and checks for a tag.
 */
using System.Collections.Generic;

internal interface IDocumentTagger
{
    void AddTag(TaggableDocument document, string tag);

    void AddTags(TaggableDocument document, IEnumerable<string> tags);

    bool HasTag(string tag);
}
