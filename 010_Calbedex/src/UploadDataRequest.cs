/*
 * Holds a project id, a building base id and a list of BuildingInfo entries for a
 * RequestBase<ResponseData> request. Each property reads and writes its backing field directly,
 * with no validation, so the list stays null until it is set.
 */
using System.Collections.Generic;

internal sealed class UploadDataRequest : RequestBase<ResponseData>
{
    private long _projectId;
    private long _buildingBaseId;
    private List<BuildingInfo> _uploadDataRequestFiles;

    public long ProjectID
    {
        get
        {
            return _projectId;
        }
        set
        {
            _projectId = value;
        }
    }

    public long BuildingBaseID
    {
        get
        {
            return _buildingBaseId;
        }
        set
        {
            _buildingBaseId = value;
        }
    }

    public List<BuildingInfo> UploadDataRequestFiles
    {
        get
        {
            return _uploadDataRequestFiles;
        }
        set
        {
            _uploadDataRequestFiles = value;
        }
    }
}
