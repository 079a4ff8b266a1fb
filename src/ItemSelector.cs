using UnityEngine;

/// <summary>
/// A garage arrow: previews the next or previous part of its type on the car and shows its price.
/// </summary>
public class ItemSelector : MenuButton
{
	public ItemType type;
	public bool next = true;
	public CarAddons car;
	public TextMesh priceText;
	private static TextMesh shownPrice;

	public override void OnTouch()
	{
		car.ResetAddonsForNewSelector(type);
		int price = 0;
		switch(type)
		{
		case ItemType.SPOILER: price = car.GetSpoilerPrice(car.SetSpoilerIter(next)); break;
		case ItemType.BUMPER: price = car.GetBumperPrice(car.SetBumperIter(next)); break;
		case ItemType.NEON: price = car.GetNeonPrice(car.SetNeonIter(next)); break;
		case ItemType.CARPAINT: price = car.GetCarPaintPrice(car.SetCarPaintIter(next)); break;
		case ItemType.RIMS: price = car.GetRimsPrice(car.SetRimsIter(next)); break;
		}
		ResetPrice();
		priceText.text = DotString.Convert(price);
		shownPrice = priceText;
	}

	public static void ResetPrice()
	{
		if(shownPrice != null)
			shownPrice.text = "";
	}
}
