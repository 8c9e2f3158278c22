/*
 * Declares three delegate signatures: load an asset by path and type, map one string to another,
 * and get an asset's path.
 */
#region Retrieve GUID

using UnityEngine;

public delegate UnityEngine.Object AssetLoaderDelegate(string path, System.Type type);
public delegate string GUIDFromPathDelegate(string guid);
public delegate string GetAssetPathDelegate(UnityEngine.Object asset);
#endregion
