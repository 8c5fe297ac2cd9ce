using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

sealed class ContactEntry
{
  public string Email;
  public string Phone;
  public bool IsPrimary;
  public bool IsVerified;
}
