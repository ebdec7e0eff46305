/*
 * Adds a flag for bold OK-button styling to the Acr.UserDialogs confirm settings.
 */
using Acr.UserDialogs;

namespace SolnoLor.Common.CustomPlugins
{
    public class ConfirmConfigExtended : ConfirmConfig
    {
        public bool UseOkBoldStyle { get; set; }
    }
}
