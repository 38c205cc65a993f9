// TEMP (being written): the chef's arrival actions for the Burger and Seafood kitchens.
public partial class CharacterObject
{
    private void CheckTargetAction() { }
    private void CheckTargetActionSeafood() { }
}
