/*
 * Weighting by person or household; Person is the zero value and so the default.
 */
namespace PELRINEX.DDC.VSC.Contracts.Model
{
    public enum WeightingBase
    {
        Person,

        Household
    }
}
