/*
 * Five internal enum values, Pdf through Agent, numbered 0 to 4.
 */
namespace MagicForms
{
    enum LookUpType
    {
        Pdf,
        CustomerName,
        Policies,
        Member,
        Agent
    }
}
