/*
 * Subclass of Acr.UserDialogs ConfirmConfig that adds no members of its own.
 */
using Acr.UserDialogs;

namespace SolnoLor.Common.Business.Extensions 
{
    public class CustomConfirmConfig : ConfirmConfig 
    {
    }
}
