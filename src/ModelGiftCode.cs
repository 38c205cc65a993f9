/*
 * Serializable gift-code record: the code text, coin and gem amounts, a state number and a device
 * id.
 */
using System;

[Serializable]
public class ModelGiftCode
{
    public string code;
    public int amountCoin;
    public int amountGem;
    public int state;
    public string deviceID;
}
