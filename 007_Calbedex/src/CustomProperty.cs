using System;
using System.Collections.Generic;


