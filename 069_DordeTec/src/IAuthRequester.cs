/// <summary>The part of the program that asks the user to sign in (the owner of the sign-in dialog).</summary>
public interface IAuthRequester
{
}
