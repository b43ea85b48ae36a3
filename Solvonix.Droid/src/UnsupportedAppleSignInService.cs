/*
 * Apple sign-in is not available on Android; every call throws NotSupportedException.
 */
using System;
using System.Threading.Tasks;
using Solvonix.Core;
using Solvonix.DataObjects;

namespace Solvonix.Droid
{
  public class UnsupportedAppleSignInService : IAppleSignInService
  {
    public Task<AppleSignInInfo> SignInWithAppleAsync()
    {
      throw new NotSupportedException();
    }
  }
}
