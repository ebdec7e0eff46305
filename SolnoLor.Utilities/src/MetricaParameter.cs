/*
 * Wraps a string-to-string parameter dictionary that starts empty for each instance; the setter
 * replaces it whole and does not reject null.
 */
using System.Collections.Generic;

namespace SolnoLor.Utilities
{
  public class MetricaParameter
  {
    private Dictionary<string, string> _parameters = new Dictionary<string, string>();

    public Dictionary<string, string> Parameters
    {
      get => this._parameters;
      set => this._parameters = value;
    }
  }
}
