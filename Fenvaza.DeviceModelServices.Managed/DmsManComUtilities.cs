/*
 * Models an Isa100 block configuration: an ordered list of block instances, each with identifiers,
 * a set of attribute IDs and optional default values. Every numeric property in
 * Isa100BlockAttributeIDs and Isa100BlockInstance treats zero as "not yet set". Its setter stores
 * a value only while the backing field is still zero, so each field can be written once and any
 * later write throws InvalidOperationException. AttributeIDs follows the same rule, using null as
 * the unset marker, and it also refuses null. AddBlockInstance accepts only instances whose
 * AttributeIDs is already assigned, so callers must set AttributeIDs before adding an instance.
 */
using System;
using System.Collections.Generic;

namespace Fenvaza.DeviceModelServices.Managed
{
  /// <summary>Specifies Isa100 block attribute IDs for managed types.
  /// </summary>
  public class Isa100BlockAttributeIDs
  {
    /// <summary>
    /// The default constructor leaves all five at zero, and zero also serves as the unset marker
    /// that the setters below test.
    /// </summary>
    private UInt16 _standardParamNum;
    private UInt16 _profileParamIndex;
    private UInt16 _profileParamNum;
    private UInt16 _vendorParamIndex;
    private UInt16 _vendorParamNum;
    /// <summary>Isa100BlockAttributeIDs constructor
    /// </summary>
    public Isa100BlockAttributeIDs(UInt16 standardParamNum, UInt16 profileParamIndex, UInt16 profileParamNum, UInt16 vendorParamIndex, UInt16 vendorParamNum)
    {
      // A nonzero value passed here counts as already set, so a later setter call on that property
      // throws. A zero passed here leaves the property writable once more.
      _standardParamNum = standardParamNum;
      _profileParamIndex = profileParamIndex;
      _profileParamNum = profileParamNum;
      _vendorParamIndex = vendorParamIndex;
      _vendorParamNum = vendorParamNum;
    }
    /// <summary>Default Isa100BlockAttributeIDs constructor
    /// </summary>
    public Isa100BlockAttributeIDs()
    {
      _standardParamNum = 0;
      _profileParamIndex = 0;
      _profileParamNum = 0;
      _vendorParamIndex = 0;
      _vendorParamNum = 0;
    }
    /// <summary>The Standard parameter number property
    /// </summary>
    public UInt16 StandardParamNum
    {
      get
      {
        return _standardParamNum;
      }
      set
      {
        // Write-once check. Starting from 0, setting 5 succeeds, and a second set to 7 then
        // throws. Setting 0 keeps the field writable. After a nonzero value, even assigning that
        // same value again throws.
        if (_standardParamNum != 0)
        {
          throw new InvalidOperationException("Isa100BlockAttributeIDs is immutable");
        }
        _standardParamNum = value;
      }
    }
    /// <summary>The Profile parameter index property
    /// </summary>
    public UInt16 ProfileParamIndex
    {
      get
      {
        return _profileParamIndex;
      }
      set
      {
        if (_profileParamIndex != 0)
        {
          throw new InvalidOperationException("Isa100BlockAttributeIDs is immutable");
        }
        _profileParamIndex = value;
      }
    }
    /// <summary>The Profile parameter number property
    /// </summary>
    public UInt16 ProfileParamNum
    {
      get
      {
        return _profileParamNum;
      }
      set
      {
        if (_profileParamNum != 0)
        {
          throw new InvalidOperationException("Isa100BlockAttributeIDs is immutable");
        }
        _profileParamNum = value;
      }
    }
    /// <summary>The Vendor parameter index property
    /// </summary>
    public UInt16 VendorParamIndex
    {
      get
      {
        return _vendorParamIndex;
      }
      set
      {
        if (_vendorParamIndex != 0)
        {
          throw new InvalidOperationException("Isa100BlockAttributeIDs is immutable");
        }
        _vendorParamIndex = value;
      }
    }
    /// <summary>The Vendor parameter number property
    /// </summary>
    public UInt16 VendorParamNum
    {
      get
      {
        return _vendorParamNum;
      }
      set
      {
        if (_vendorParamNum != 0)
        {
          throw new InvalidOperationException("Isa100BlockAttributeIDs is immutable");
        }
        _vendorParamNum = value;
      }
    }
  }
  /// <summary>Specifies Isa100 block instance for managed type(s).
  /// </summary>
  public class Isa100BlockInstance
  {
    /// <summary>
    /// These fields follow the same zero-means-unset rule as Isa100BlockAttributeIDs, while
    /// _attributeIDs uses null as its marker.
    /// </summary>
    private UInt32 _eddItemID;
    private UInt16 _appID;
    private UInt16 _objectID;
    private byte _objectType;
    private byte _objectSubType;
    private Isa100BlockAttributeIDs _attributeIDs;
    private Dictionary<string, string> _defaultValues;
    /// <summary>Default Isa100BlockInstance constructor
    /// </summary>
    public Isa100BlockInstance()
    {
      _eddItemID = 0;
      _appID = 0;
      _objectID = 0;
      _objectType = 0;
      _objectSubType = 0;
      _attributeIDs = null;
      // DefaultValues stays null until assigned. Unlike the other members, it has no write-once
      // guard.
      _defaultValues = null;
    }
    /// <summary>The EddItemID property
    /// </summary>
    public UInt32 EddItemID
    {
      get
      {
        return _eddItemID;
      }
      set
      {
        if (_eddItemID != 0)
        {
          throw new InvalidOperationException("Isa100BlockInstance is immutable");
        }
        _eddItemID = value;
      }
    }
    /// <summary>The AppID property
    /// </summary>
    public UInt16 AppID
    {
      get
      {
        return _appID;
      }
      set
      {
        if (_appID != 0)
        {
          throw new InvalidOperationException("Isa100BlockInstance is immutable");
        }
        _appID = value;
      }
    }
    /// <summary>The ObjectID property
    /// </summary>
    public UInt16 ObjectID
    {
      get
      {
        return _objectID;
      }
      set
      {
        if (_objectID != 0)
        {
          throw new InvalidOperationException("Isa100BlockInstance is immutable");
        }
        _objectID = value;
      }
    }
    /// <summary>The ObjectType property
    /// </summary>
    public byte ObjectType
    {
      get
      {
        return _objectType;
      }
      set
      {
        if (_objectType != 0)
        {
          throw new InvalidOperationException("Isa100BlockInstance is immutable");
        }
        _objectType = value;
      }
    }
    /// <summary>The ObjectSubType property
    /// </summary>
    public byte ObjectSubType
    {
      get
      {
        return _objectSubType;
      }
      set
      {
        if (_objectSubType != 0)
        {
          throw new InvalidOperationException("Isa100BlockInstance is immutable");
        }
        _objectSubType = value;
      }
    }
    /// <summary>The AttributeIDs property
    /// </summary>
    public Isa100BlockAttributeIDs AttributeIDs
    {
      get
      {
        return _attributeIDs;
      }
      set
      {
        // The null test runs before the write-once test, so assigning null always throws
        // ArgumentNullException, whether or not a value is already set.
        if (value == null)
        {
          throw new ArgumentNullException("AttributeIDs", "Isa100BlockInstance requires AttributeIDs to be non null");
        }
        // Once a non-null AttributeIDs is stored, it can never be replaced or cleared.
        if (_attributeIDs != null)
        {
          throw new InvalidOperationException("Isa100BlockInstance is immutable");
        }
        _attributeIDs = value;
      }
    }
    /// <summary>
    /// DefaultValues can be replaced any number of times, including with null. The dictionary is
    /// held by reference, so later changes made through the caller's reference are visible here.
    /// </summary>
    public Dictionary<string,string> DefaultValues
    {
      get
      {
          return _defaultValues;
      }
      set
      {
          _defaultValues = value;
      }
    }
  }
  /// <summary>Specifies Isa100 block configuration for managed type(s).
  /// </summary>
  public class Isa100BlockConfiguration
  {
    /// <summary>
    /// Created empty in the constructor and grown only through AddBlockInstance, so it is never
    /// null.
    /// </summary>
    private IList<Isa100BlockInstance> _blockInstances;
    /// <summary>Default Isa100BlockConfiguration constructor
    /// </summary>
    public Isa100BlockConfiguration()
    {
      _blockInstances = new List<Isa100BlockInstance>();
    }
    /// <summary>Add a Isa100BlockInstance to the list of Isa100 block configuration.
    /// </summary>
    public void AddBlockInstance(Isa100BlockInstance isa100BlockInstance)
    {
      if (isa100BlockInstance == null)
      {
        throw new ArgumentNullException("isa100BlockInstance", "Isa100BlockConfiguration requires added block instances to be non null");
      }
      // Rejects an instance whose AttributeIDs was never set. Because that setter refuses both
      // null and reassignment, an instance that passes this check keeps non-null AttributeIDs from
      // then on.
      if (isa100BlockInstance.AttributeIDs == null)
      {
        throw new ArgumentNullException("AttributeIDs", "Isa100BlockInstance requires AttributeIDs to be non null");
      }
      // Instances keep their insertion order. The same instance is not checked for duplicates, so
      // adding it twice lists it twice.
      _blockInstances.Add(isa100BlockInstance);
    }
    /// <summary>Get the list of block instances.
    /// </summary>
    public IEnumerable<Isa100BlockInstance> Isa100BlockInstances
    {
      get
      {
        // Returns the stored list itself rather than a copy, so instances added later also show up
        // when enumerating a reference obtained earlier.
        return _blockInstances;
      }
    }
  }
}
