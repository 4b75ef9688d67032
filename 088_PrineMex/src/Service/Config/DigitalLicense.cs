/*
 * Holds a license string and a time-to-live timestamp as a plain mutable pair with no validation;
 * they stay null and DateTime.MinValue until set.
 */
using System;

namespace Service.Config
{
  public class DigitalLicense
  {
    private string license;
    private DateTime timeToLive;

    public DigitalLicense()
    {
    }

    public string License
    {
      get
      {
        return this.license;
      }
      set
      {
        this.license = value;
      }
    }

    public DateTime TimeToLive
    {
      get
      {
        return this.timeToLive;
      }
      set
      {
        this.timeToLive = value;
      }
    }
  }
}
