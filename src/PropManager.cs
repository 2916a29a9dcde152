/// <summary>The gear the player has selected.</summary>
public class PropManager
{
	PropR armor = new PropR ();
	PropR gloves = new PropR ();

	public PropR getCurSelectedArmor ()
	{
		return armor;
	}

	public PropR getCurSelectedGloves ()
	{
		return gloves;
	}
}

/// <summary>An item of gear: how many the player owns and the durability left on the one in use.</summary>
public class PropR
{
	int count;
	int damage;

	public int getCount ()
	{
		return count;
	}

	public void setCount (int count, bool flag)
	{
		this.count = count;
	}

	public int getDamage ()
	{
		return damage;
	}

	public void setDamage (int damage, bool flag)
	{
		this.damage = damage;
	}
}
