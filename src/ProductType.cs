public enum ProductType {
	Consumable,
	NonConsumable
}
