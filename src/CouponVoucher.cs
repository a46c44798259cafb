/*
 * Checks whether a voucher code appears as a whole line in one of five text assets assigned in the
 * Unity inspector, picking the asset from the code's first three characters. Set_Coupon caches
 * each asset's text up front. Get_Exist reloads a cache only if its asset field is still null,
 * then rebuilds a lookup from that text on every call. Both methods share the textAsset_ and text_
 * fields, so calling Set_Coupon first is optional.
 */
using System.Collections.Generic;
using UnityEngine;

public class CouponVoucher : MonoBehaviour
{
  /// <summary>
  /// The inspector field must hold a TextAsset, because the casts in both methods throw otherwise.
  /// </summary>
  public Object GST;
  [System.NonSerialized] public TextAsset textAsset_GST;
  [System.NonSerialized] public string text_GST = string.Empty;

  public Object YTT;
  [System.NonSerialized] public TextAsset textAsset_YTT;
  [System.NonSerialized] public string text_YTT = string.Empty;

  public Object HGA;
  [System.NonSerialized] public TextAsset textAsset_HGA;
  [System.NonSerialized] public string text_HGA = string.Empty;

  public Object TSO;
  [System.NonSerialized] public TextAsset textAsset_TSO;
  [System.NonSerialized] public string text_TSO = string.Empty;

  public Object CAFE;
  [System.NonSerialized] public TextAsset textAsset_CAFE;
  [System.NonSerialized] public string text_CAFE = string.Empty;


  /// <summary>
  /// Copies all five assets' text into the cache fields, and throws NullReferenceException if any
  /// of the five fields is unassigned.
  /// </summary>
  public void Set_Coupon()
  {
    textAsset_GST = (TextAsset)GST;
    text_GST = textAsset_GST.text;
    textAsset_YTT = (TextAsset)YTT;
    text_YTT = textAsset_YTT.text;
    textAsset_HGA = (TextAsset)HGA;
    text_HGA = textAsset_HGA.text;
    textAsset_TSO = (TextAsset)TSO;
    text_TSO = textAsset_TSO.text;
    textAsset_CAFE = (TextAsset)CAFE;
    text_CAFE = textAsset_CAFE.text;
  }
  
  public bool Get_Exist(string _code)
  {
    // Null, empty and codes of three characters or fewer return false, so "GST" alone is rejected
    // while "GST1" is looked up.
    if (!string.IsNullOrEmpty(_code) && (_code.Length>3))
    {
      bool _result = false;
      string _header = _code.Substring(0, 3);
      if (_header == "GST")
      {
        // Only a null cached asset triggers the reload, because text_GST starts as an empty string
        // rather than null.
        if ((textAsset_GST == null) || (text_GST == null)) { textAsset_GST = (TextAsset)GST; text_GST = textAsset_GST.text; }
        // Splitting on both separators handles LF and CRLF files, and the empty lines this leaves
        // are skipped below.
        string[] _sep = text_GST.Split(new string[]{"\n", "\r\n"} , System.StringSplitOptions.None);
        Dictionary<string, bool> _d = new Dictionary<string, bool>();
        // Each line must be unique, since Add throws on a repeated key. Matching is exact and
        // case-sensitive, so a line with trailing spaces never matches.
        foreach (var _line in _sep){if (!string.IsNullOrEmpty(_line)) {_d.Add(_line, true);}}
        _d.TryGetValue( _code, out _result);
        if (_result == true) { return true; }
      }
      if (_header == "YTT")
      {
        if ((textAsset_YTT == null) || (text_YTT == null)) { textAsset_YTT = (TextAsset)YTT; text_YTT = textAsset_YTT.text; }
        string[] _sep = text_YTT.Split(new string[]{"\n", "\r\n"} , System.StringSplitOptions.None);
        Dictionary<string, bool> _d = new Dictionary<string, bool>();
        foreach (var _line in _sep) {if (!string.IsNullOrEmpty(_line)) {_d.Add(_line, true);}}
        _d.TryGetValue( _code, out _result);
        if (_result == true) { return true; }
      }
      if (_header == "HGA")
      {
        if ((textAsset_HGA == null) || (text_HGA == null)) { textAsset_HGA = (TextAsset)HGA; text_HGA = textAsset_HGA.text; }
        string[] _sep = text_HGA.Split(new string[]{"\n", "\r\n"} , System.StringSplitOptions.None);
        Dictionary<string, bool> _d = new Dictionary<string, bool>();
        foreach (var _line in _sep) {if (!string.IsNullOrEmpty(_line)) {_d.Add(_line, true);}}
        _d.TryGetValue( _code, out _result);
        if (_result == true) { return true; }
      }
      if (_header == "TSO")
      {
        if ((textAsset_TSO == null) || (text_TSO == null)) { textAsset_TSO = (TextAsset)TSO; text_TSO = textAsset_TSO.text; }
        string[] _sep = text_TSO.Split(new string[]{"\n", "\r\n"} , System.StringSplitOptions.None);
        Dictionary<string, bool> _d = new Dictionary<string, bool>();
        foreach (var _line in _sep) {if (!string.IsNullOrEmpty(_line)) {_d.Add(_line, true);}}
        _d.TryGetValue( _code, out _result);
        if (_result == true) { return true; }
      }
      // The three-letter header "CAF" selects the CAFE list, so "CAFE01" has header "CAF".
      if (_header == "CAF")
      {
        if ((textAsset_CAFE == null) || (text_CAFE == null)) { textAsset_CAFE = (TextAsset)CAFE; text_CAFE = textAsset_CAFE.text; }
        string[] _sep = text_CAFE.Split(new string[]{"\n", "\r\n"} , System.StringSplitOptions.None);
        Dictionary<string, bool> _d = new Dictionary<string, bool>();
        foreach (var _line in _sep) {if (!string.IsNullOrEmpty(_line)) {_d.Add(_line, true); }}
        _d.TryGetValue( _code, out _result);
        if (_result == true) { return true; }
      }
    }
    // Reached for unknown headers and for codes absent from their list.
    return false;
  }
} 
