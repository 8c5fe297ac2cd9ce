#region
using System;
using System.Collections.Generic;
#endregion

#region Requests




#endregion

#region Responses



#endregion
