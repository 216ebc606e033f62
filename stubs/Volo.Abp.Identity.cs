// Plain stand-in for ABP's identity module user lookup (sign-in is not rebuilt): user names come
// from the configuration section Identity:Users (id: name).
using Microsoft.Extensions.Configuration;

namespace Volo.Abp.Identity;

public class IdentityUserLookupAppService(IConfiguration configuration)
{
    /// <summary>The user's name, or null for an unknown id.</summary>
    public Task<string> FindUserNameAsync(Guid id) => Task.FromResult(configuration[$"Identity:Users:{id}"]);
}
