/*
 * Declares an empty generic Directory type and the base class for the module's controllers.
 */
using Zalvotia.Ics.Ewc.Localization;
using Volo.Abp.AspNetCore.Mvc;
namespace Zalvotia.Ics.Ewc
{
    public class Directory<T1, T2>
    {
        public Directory()
        {
        }
    }
}
namespace Zalvotia.Ics.Ewc
{
    public abstract class EwcController : AbpController
    {
        protected EwcController()
        {
            // Makes L[...] lookups in derived controllers resolve against EwcResource.
            this.LocalizationResource = typeof(EwcResource);
        }
    }
}
