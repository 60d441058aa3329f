/*
 * Base for configuration REST resources: each HTTP verb handler throws RestNotFoundException
 * unless a subclass overrides it. The access check blocks the REST API when the disabled-features
 * info forbids it.
 */
using Gardalor.Action_;
using Gardalor.CloudIntegration;
using Gardalor.Config;
using Gardalor.Rest.Exceptions;

internal abstract class RestResourceBase
{
	/// <summary>
	/// The default ignores the HTTP method and runs the protected check below; subclasses override
	/// it to vary the check by method.
	/// </summary>
	public virtual void CheckAccessForProductType(IMultiServerDisabledFeaturesInfoProvider multiServerDisabledFeaturesInfoProvider, ILicenseParametersReader licenseParametersReader, HttpRequestMethod httpMethod)
	{
		this.CheckAccessForProductType(multiServerDisabledFeaturesInfoProvider, licenseParametersReader);
	}

	public virtual object Get(CommonConfig commonConfig)
	{
		throw new RestNotFoundException();
	}

	public virtual object Post(CommonConfig commonConfig, string requestBody)
	{
		throw new RestNotFoundException();
	}

	public virtual object Put(CommonConfig commonConfig, string requestBody)
	{
		throw new RestNotFoundException();
	}

	public virtual void Delete(CommonConfig commonConfig)
	{
		throw new RestNotFoundException();
	}

	public virtual void Delete(CommonConfig commonConfig, string requestBody)
	{
		throw new RestNotFoundException();
	}

	protected void CheckAccessForProductType(IMultiServerDisabledFeaturesInfoProvider multiServerDisabledFeaturesInfoProvider, ILicenseParametersReader licenseParametersReader)
	{
		bool flag = multiServerDisabledFeaturesInfoProvider.GetDisabledFeaturesInfo().IsRestApiIsForbidden();
		SystemEditions systemEdition = licenseParametersReader.LicenseParameters.SystemEdition;
		if (flag)
		{
			// The system edition is used only in this message; the decision rests on the
			// disabled-features flag alone.
			throw new RestApiConfigureForbiddenException(string.Format("REST API is not available for current system edition [{0}].", systemEdition));
		}
	}
}
