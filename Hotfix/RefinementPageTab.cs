/// <summary>The pages of the pet refinement screen (PetSetChildPanel).</summary>
public enum RefinementPageTab
{
    Refinement,
    Reform,
}
