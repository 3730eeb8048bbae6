/*
 * Holds one tractor's stats, set together by Init. Fuel stays at zero until resetFuelParams fills
 * it to iMaxFuel or SetFuelParams sets a value.
 */
using UnityEngine;


public class TraktorAttribute {

    public string	sType;
    public int		iMaxSpeed;
    public int		iMaxFuel;
    public int		iMaxPower;
    public int		iPrice;
    public float	iCurrentFuel;
    public int ifogy_alap_per_perc;
    public int ifogy_gaz_per_perc;
    
    public TraktorAttribute()
    {
    }

    /// <summary>
    /// Init leaves iCurrentFuel unchanged.
    /// </summary>
    public void Init(string Type, int MaxSpeed, int MaxFuel, int MaxPower, int Price, int f_alap, int f_gaz)
    {
        sType = Type;
        iMaxSpeed = MaxSpeed;
        iMaxFuel = MaxFuel;
        iMaxPower = MaxPower;
        iPrice = Price;
        ifogy_alap_per_perc = f_alap;
        ifogy_gaz_per_perc = f_gaz;
    }
    
    public void resetFuelParams()
    {
        iCurrentFuel = iMaxFuel;
    }
    public void SetFuelParams(int fuel)
    {
        iCurrentFuel = fuel;
    }
}
