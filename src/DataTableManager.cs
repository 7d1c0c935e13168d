/*
 * Caches one config object per type: the first GetConfig<T> call makes it with new T(), and later
 * calls return that same instance.
 */
using System;
using System.Collections.Generic;

public class DataTableManager
{
    private Dictionary<Type, object> _mConfigDic = new Dictionary<Type, object>();

    public T GetConfig<T>() where T : new()
    {
        object config;
        if (!_mConfigDic.TryGetValue(typeof(T), out config))
        {
            config = new T();
            _mConfigDic.Add(typeof(T), config);
        }
        return (T)config;
    }
}
