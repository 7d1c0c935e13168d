/*
 * Loads the PayConfig JSON resource into a map keyed by goods_register_id on construction; a
 * repeated id makes Dictionary.Add throw.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

//计费点配置表
public class PayConfig
{
    public Dictionary<string, ShopListInfo> _mTaskObjectDic = new Dictionary<string, ShopListInfo>();

    public PayConfig()
    {
        TextAsset table = Resources.Load<TextAsset>("PayConfig");
        foreach (ShopListInfo row in JsonMapper.ToObject<ShopListInfo[]>(table.text))
        {
            _mTaskObjectDic.Add(row.goods_register_id, row);
        }
    }
}
