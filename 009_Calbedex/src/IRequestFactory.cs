/*
 * Builds a request from request items, or an id request from numeric ids.
 */
using System.Collections.Generic;

public interface IRequestFactory
{
    Request BuildRequest(List<RequestItem> items);
    IdRequest BuildIdRequest(List<long> ids);
}
