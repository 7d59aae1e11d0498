/*
 * Plain data record for one collectible item, as listed in ItemHelper's rarity tables.
 */
using UnityEngine;

public class Item 
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string Longtext { get; set; }
    public string Icon { get; set; }
    public bool Stackable { get; set; }
    public string Rarity { get; set; }
}
