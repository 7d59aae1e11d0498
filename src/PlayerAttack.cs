/// <summary>
/// Data for one player attack; Id keys the cooldown overlays and AttackIcon names a sprite under
/// Resources/AttackIcons.
/// </summary>
public class PlayerAttack
{
    public int Id { get; set; }

    public float ChargeMax { get; set; }
    public float TimeToCharge { get; set; }

    public float ChargeArea { get; set; }

    public float CritArea { get; set; }

    public int Damage { get; set; }

    public char ActivationKey { get; set; }

    public string AttackName { get; set; }

    public string AttackIcon { get; set; }

    public float Cooldown { get; set; }
}
