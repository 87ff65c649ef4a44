/*
 * Builds a navigation entry that changes with authentication state. An AuthorizeView gets two
 * render fragments: one renders a POST form whose button logs the user out, the other renders a
 * plain link to the login page. Both labels come from the injected localization service, and the
 * logout target is made absolute from the navigator's base URI.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;

namespace CommandCenter.Shared;

public class LoginDisplay : ComponentBase
{
	protected override void BuildRenderTree( RenderTreeBuilder builder )
	{
		// Sequence numbers keep counting through the nested fragments, so each frame position in
		// this component stays distinct.
		builder.OpenComponent<AuthorizeView>( 0 );

		RenderFragment<AuthenticationState> authorized = state => inner =>
		{
			inner.OpenElement( 2, "li" );
			inner.AddAttribute( 3, "class", "nav-item" );
			inner.OpenElement( 4, "form" );
			inner.AddAttribute( 5, "method", "post" );
			// BaseUri ends with a slash, so the relative path is appended directly.
			inner.AddAttribute( 6, "action", GetAbsoluteURI( "edge/LogOut" ) );
			inner.OpenElement( 7, "button" );
			inner.AddAttribute( 8, "type", "submit" );
			inner.AddAttribute( 9, "class", "nav-link btn btn-link" );
			inner.AddContent( 10, (string)sharedLocalizer.GetLocalizedHtmlString( "LogOut" ) );
			inner.CloseElement();
			inner.CloseElement();
			inner.CloseElement();
		};
		builder.AddAttribute( 1, "Authorized", authorized );

		RenderFragment<AuthenticationState> notAuthorized = state => inner =>
		{
			inner.OpenElement( 12, "li" );
			inner.AddAttribute( 13, "class", "nav-item" );
			inner.OpenElement( 14, "a" );
			inner.AddAttribute( 15, "class", "nav-link" );
			// Root-relative, so unlike the logout target it does not follow the app's base path.
			inner.AddAttribute( 16, "href", "/edge/Login" );
			inner.AddContent( 17, (string)sharedLocalizer.GetLocalizedHtmlString( "LogIn" ) );
			inner.CloseElement();
			inner.CloseElement();
		};
		builder.AddAttribute( 11, "NotAuthorized", notAuthorized );

		builder.CloseComponent();
	}

	private string GetAbsoluteURI( string path )=>
		navigator.BaseUri + path;

	[Inject]
	private CommandCenter.Services.LocalizationService sharedLocalizer { get; set; } = default!;

	[Inject]
	private NavigationManager navigator { get; set; } = default!;
}
