// Stand-in for EF Core 7's [DeleteBehavior] attribute, which EF Core 3.1 lacks. EF Core 3.1 does
// not read it: ApplicationDbUser configures the same delete behaviours in OnModelCreating.
namespace Microsoft.EntityFrameworkCore
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class DeleteBehaviorAttribute : Attribute
    {
        public DeleteBehaviorAttribute(DeleteBehavior behavior)
        {
            Behavior = behavior;
        }

        public DeleteBehavior Behavior { get; }
    }
}
