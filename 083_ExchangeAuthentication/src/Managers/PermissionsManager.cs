/*
 * Registers a fixed set of permissions for an application through the Microsoft Graph SDK. The
 * static builders describe, for each resource, which permission ids the app needs and whether each
 * one is a "Role" (an application permission) or a "Scope" (a delegated permission). AddGrants
 * applies such a list in three stages: it deletes and recreates the app's service principal, then
 * for each resource it finds that resource's service principal, assigns every Role entry one by
 * one, and writes all Scope entries into a single tenant-wide OAuth2 permission grant. Directory
 * search is eventually consistent, so creation and deletion are followed by one-second polling,
 * and writes are retried up to maxAttempts times. Progress is reported through
 * IniFileBuilder.Status_Step, the log helper and OK/NOT OK entries in the ini file's ROLES
 * section.
 */
using Microsoft.Graph;
using Microsoft.Graph.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ExchangeAuthentication.Utilities;
using Microsoft.Graph.ServicePrincipals.Item;
using static ExchangeAuthentication.Utilities.Utility;

namespace ExchangeAuthentication.Managers
{
    /// <summary>
    /// Holds one GraphServiceClient and sends every Graph request in the instance methods through
    /// it. The static builders need no instance.
    /// </summary>
    public class PermissionsManager
    {
        /// <summary>
        /// Set only by the constructor. The instance methods use it to read, create and delete
        /// service principals and to read and write OAuth2 permission grants, so the client needs
        /// rights for those calls.
        /// </summary>
        GraphServiceClient graphService;


        public PermissionsManager(GraphServiceClient gsc)
        {
            this.graphService = gsc;
        }

        #region FILE-JSON

        /// <summary>
        /// Builds a new list on each call, in the order Exchange Online, SharePoint, Microsoft
        /// Graph. AddGrants handles resources in list order and stops granting after the first
        /// failure, so this order decides which resources are still granted when an error occurs.
        /// </summary>
        public static List<RequiredResourceAccess> GetAPIPermissions()
        {
            List<RequiredResourceAccess> newResources = new List<RequiredResourceAccess>()
            {
                GetDefaultRequiredResourceAccessOfExchangeOnline(),
                GetDefaultRequiredResourceAccessOfSharePoint(),
                GetDefaultRequiredResourceAccessOfMicrosoftGraph()
            };
            return newResources;
        }

        #endregion

        #region API-PERMISSIONS
        /// <summary>
        /// Creates the service principal for appID and returns it, making up to maxAttempts tries.
        /// Each failed try is logged and followed by a one-second pause, and null is returned when
        /// every try fails.
        /// </summary>
        private async Task<ServicePrincipal> _CreateServicePrincipal(string appID)
        {
            for (int i = 0; i < maxAttempts; i++)
            {
                try
                {
                    // If PostAsync throws, control moves to the catch below, and the next attempt
                    // posts again from scratch.
                    ServicePrincipal servicePrincipal = await graphService.ServicePrincipals.PostAsync(new ServicePrincipal { AppId = appID });

                    // Creation is followed by polling because the new principal may not show up in
                    // search results right away. The method polls up to 60 times, one second
                    // apart, about a minute in all. If it is still not found, the principal that
                    // creation returned is returned as is, with no further creation attempt.
                    for (int j = 0; j < 60; j++)
                    {
                        System.Threading.Thread.Sleep(1000);
                        // createIfNotExist is false here, so the lookup cannot call back into this
                        // method. An exception from the lookup is rethrown by GetServicePrincipal
                        // and caught below, which starts a new attempt with a fresh PostAsync.
                        ServicePrincipal found = await GetServicePrincipal(appID, false);
                        if (found != null) { servicePrincipal = found; break; }
                    }
                    return servicePrincipal;
                }
                catch (Exception e)
                {
                    log(GetCompleteExceptionMessage(e));
                    System.Threading.Thread.Sleep(1000);
                }
            }
            // Reached only after maxAttempts exceptions in a row; AddGrants then receives null as
            // the app's principal.
            return null;
        }
        /// <summary>
        /// Finds the service principal whose appId equals appID. With no match it returns null, or,
        /// when createIfNotExist is true, whatever _CreateServicePrincipal returns, which can
        /// itself be null. Any exception is logged and then rethrown, so callers still see the
        /// Graph error.
        /// </summary>
        public async Task<ServicePrincipal> GetServicePrincipal(string appID,bool createIfNotExist)
        {
            try
            {
                List<ServicePrincipal> sp = (await graphService.ServicePrincipals.GetAsync(
                    (requestConfiguration) =>
                    {
                        // For appID x, the search string is "appId:x" with the double quotes
                        // included. This is the quoted property:value form that Graph $search
                        // takes.
                        requestConfiguration.QueryParameters.Search = "\"appId:" + appID + "\"";
                        // Graph accepts $search on directory objects only when ConsistencyLevel is
                        // eventual. Results can lag behind recent creates and deletes, which is
                        // why the create and delete paths poll this method.
                        requestConfiguration.Headers.Add("ConsistencyLevel", "eventual");
                    })).Value;

                // An empty Value list means no principal with this appId is visible yet.
                if (sp.Any())
                {
                    // If several principals match, the first one returned is used.
                    return sp.First();
                }
                else
                {
                    if (createIfNotExist) return await _CreateServicePrincipal(appID);
                    else return null;
                }
            }
            catch (Exception e)
            {
                log(GetCompleteExceptionMessage(e));
                throw;
            }
        }
        /// <summary>
        /// Removes the service principal for appID if there is one, then polls up to 60 times, one
        /// second apart, until the search no longer finds it. The method returns true on every path
        /// that completes: nothing was found, the principal disappeared, or it was still found
        /// after the last poll. Exceptions from the lookup or from DeleteAsync reach the caller.
        /// </summary>
        public async Task<bool> DeleteServicePrincipal(string appID)
        {
            ServicePrincipal sp = await GetServicePrincipal(appID,false);
            // No principal means there is nothing to delete, and that counts as success.
            if (sp == null) return true;

            // Deletion addresses the principal by its object Id, not by appId.
            await graphService.ServicePrincipals[sp.Id].DeleteAsync();
            for (int i = 0; i < 60; i++)
            {
                // The first check runs right after DeleteAsync with no pause, and the sleep comes
                // only after each miss, so the total wait is at most about 60 seconds.
                sp = await GetServicePrincipal(appID, false);
                if (sp == null) return true;
                System.Threading.Thread.Sleep(1000);
            }
            return true;
        }

        #endregion

        #region GRANT
        /// <summary>
        /// Rebuilds the app's service principal and grants it each resource's permissions. It
        /// returns false once any role assignment or scope grant fails after all its attempts. A
        /// resource whose own service principal is not found is skipped without changing the
        /// result.
        /// </summary>
        public async Task<bool> AddGrants(string appID, List<RequiredResourceAccess> newResources)
        {            
            bool result = true;
            // Status_Step is a shared progress marker; _AddRoles and _AddScopes overwrite it with
            // their own steps as they run.
            IniFileBuilder.Status_Step = Messages.SetPermissions;

            // Deleting first and then creating gives the app a new service principal object. The
            // role assignments and the grant below are all tied to the new principal's Id.
            await this.DeleteServicePrincipal(appID);
            // createIfNotExist is true, so when the principal is absent this waits for
            // _CreateServicePrincipal to finish its create-and-poll sequence.
            ServicePrincipal appServicePrincipal = await GetServicePrincipal(appID,true);
            ServicePrincipal resourceServicePrincipal;

            foreach (var resource in newResources)
            {
                System.Console.WriteLine(resource);
                // The resource is looked up by its ResourceAppId without creating it; a null
                // result skips this resource.
                resourceServicePrincipal = await GetServicePrincipal(resource.ResourceAppId, false);
                if (resourceServicePrincipal != null)
                {
                    // Roles are handled before scopes, and each call is guarded by result. After
                    // the first failure, every later role and scope step is skipped, while the
                    // loop still looks up the remaining resources.
                    if (result) result = await _AddRoles(resource, appServicePrincipal.Id, resourceServicePrincipal.Id);
                    // _AddScopes takes the whole resource principal because it needs that
                    // principal's Oauth2PermissionScopes to turn scope ids into scope names.
                    if (result) result = await _AddScopes(resource, appServicePrincipal.Id, resourceServicePrincipal);
                }
            }

            return result;
        }

        /// <summary>
        /// Assigns each Role entry of the resource as an app role to the app's service principal,
        /// trying each one up to maxAttempts times. The outcome for each role is written to the ini
        /// file's ROLES section. The method returns false when some role runs out of attempts on an
        /// error that matches neither of the recognised messages.
        /// </summary>
        private async Task<bool> _AddRoles(RequiredResourceAccess resource, string appServicePrincipal_ID, string resourceServicePrincipal_ID)
        {
            IniFileBuilder.Status_Step = Messages.SetRoles;
            bool result = true;

            // The match on Type is exact and case-sensitive, so entries typed anything other than
            // "Role" are skipped here.
            var roles = resource.ResourceAccess.Where(res => res.Type == "Role").ToList();
            foreach (var role in roles)
            {
                // requiredResourcesMap is indexed by ResourceAppId here, before any try. A
                // ResourceAppId missing from the map throws out of the method before the first
                // assignment.
                System.Console.WriteLine("Resource = " + requiredResourcesMap[resource.ResourceAppId]);
                System.Console.WriteLine("Resource ID = " + resource.ResourceAppId);
                System.Console.WriteLine("Permission ID = " + role.Id.ToString());
                // i runs from 1 to maxAttempts, so the failure log can print i/maxAttempts
                // directly; for example, "3/3" on the last of three tries.
                for (int i = 1; i <= maxAttempts; i++)
                {
                    try
                    {
                        // The assignment names the app's service principal as PrincipalId, the
                        // resource's service principal as ResourceId and the permission id as
                        // AppRoleId. If either Id is not a GUID string, Guid.Parse throws inside
                        // the try, and that error takes the same retry path as a Graph error.
                        await graphService.ServicePrincipals[appServicePrincipal_ID].AppRoleAssignedTo.PostAsync(new AppRoleAssignment
                        {
                            PrincipalId = Guid.Parse(appServicePrincipal_ID),
                            ResourceId = Guid.Parse(resourceServicePrincipal_ID),
                            AppRoleId = role.Id
                        });

                        // The ini key joins the mapped resource name and the role GUID with " - "
                        // under section ROLES, and OK marks a role that was granted.
                        ini.IniWriteValue("ROLES",
                                   requiredResourcesMap[resource.ResourceAppId] + " - " + role.Id,
                                   "OK");
                        // A one-second pause follows each successful assignment before the next
                        // role is posted.
                        System.Threading.Thread.Sleep(1000);
                        break;
                    }
                    catch (Exception ex)
                    {
                        // The checks below match on the text that GetCompleteExceptionMessage
                        // returns, not on exception types.
                        string exception = GetCompleteExceptionMessage(ex);
                        // An error with this text is treated as transient: the loop waits a second
                        // and tries again without logging.
                        if (exception.Contains("does not exist"))
                        {
                            System.Threading.Thread.Sleep(1000);
                            continue;
                        }
                        // An assignment that already exists counts as success and is recorded as
                        // OK, so rerunning against the same principal does not fail.
                        if (exception.Contains("already exists"))
                        {
                            ini.IniWriteValue("ROLES",
                                   requiredResourcesMap[resource.ResourceAppId] + " - " + role.Id,
                                   "OK");
                            break;
                        }
                        // Other errors are retried after a pause until the last attempt. On the
                        // last attempt the role is logged with the attempt count and error text
                        // and marked NOT OK, and result becomes false; the remaining roles are
                        // still attempted.
                        if (i == maxAttempts)
                        {
                            log("ERRORE\t" +
                                   string.Format(
                                       "Tentativo {0}/{1} : Risorsa {2} - assegnazione ruolo {3} non eseguita.\n{4}",
                                       i, maxAttempts, requiredResourcesMap[resource.ResourceAppId], role.Id, exception));
                            
                            ini.IniWriteValue("ROLES",
                                        requiredResourcesMap[resource.ResourceAppId] + " - " + role.Id,
                                        "NOT OK");
                            result = false;
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
            // One summary line per resource, written after all its roles, records whether result
            // stayed true.
            log("INFO\tAssegnazione dei ruoli alla risorsa " + requiredResourcesMap[resource.ResourceAppId] +
                " eseguita " + (result ? "senza errori." : "con errori."));
            return result;
        }
        /// <summary>
        /// Resolves every Scope entry of the resource to its scope name and stores all of them in
        /// one OAuth2 permission grant from the app's principal to the resource's principal. The
        /// grant is created if none exists, otherwise it is patched. Returns true after the first
        /// successful write and false after maxAttempts failed ones.
        /// </summary>
        private async Task<bool> _AddScopes(RequiredResourceAccess resource, string appServicePrincipal_ID, ServicePrincipal resourceServicePrincipal)
        {
            bool result = true;
            IniFileBuilder.Status_Step = Messages.SetScopes;


            List<ResourceAccess> scopes = resource.ResourceAccess.Where(res => res.Type == "Scope").ToList();
            // Scope names are collected into one space-separated string, the form the grant's
            // Scope property holds. For example, entries whose values are "a" and "b" give "a b "
            // with a trailing space.
            string scope_value_ = "";

            // Oauth2PermissionScopes lists the delegated permissions that the resource principal
            // publishes, each with an Id and a Value name; the lookup below matches on Id.
            var scope_values = resourceServicePrincipal.Oauth2PermissionScopes;

            foreach (ResourceAccess scope in scopes)
            {
                System.Console.WriteLine(string.Format("Cerco {0} in scopes", scope.Id));
                // First throws InvalidOperationException when the resource principal has no scope
                // with this id. The call is outside any try, so the exception leaves this method
                // and AddGrants.
                var scope_value = scope_values.First(s => s.Id == scope.Id).Value;

                scope_value_ += scope_value + " ";
            }

            // ConsentType AllPrincipals with a null PrincipalId makes the grant apply to every
            // user in the tenant rather than to a single user.
            OAuth2PermissionGrant oauth2PermissionGrant_new = new OAuth2PermissionGrant
            {
                ClientId = appServicePrincipal_ID,
                ConsentType = "AllPrincipals",
                PrincipalId = null,
                ResourceId = resourceServicePrincipal.Id,
                Scope = scope_value_
            };

            // The existing grant is looked up once, before the loop, so every retry makes the same
            // choice between create and update.
            OAuth2PermissionGrant oauth2PermissionGrant = await _GetOAuth2PermissionGrant(appServicePrincipal_ID, resourceServicePrincipal.Id);
            for (int i = 1; i <= maxAttempts; i++)
            {
                try
                {
                    if (oauth2PermissionGrant == null)
                    {
                        await graphService.Oauth2PermissionGrants.PostAsync(oauth2PermissionGrant_new);
                    }
                    else
                    {
                        // Patching with the new object sets the grant's Scope to the string built
                        // above, replacing whatever scopes it held rather than merging with them.
                        await graphService.Oauth2PermissionGrants[oauth2PermissionGrant.Id].PatchAsync(oauth2PermissionGrant_new);
                    }
                    log("INFO\tAssegnazione degli ambiti alla risorsa " + requiredResourcesMap[resource.ResourceAppId] + " eseguita.");
                    System.Threading.Thread.Sleep(1000);
                    // Returning from inside the try ends the retries after the first successful
                    // write.
                    return result;
                }
               catch (Exception ex)
                {
                    // Each failure logs the attempt number first and the full exception text after
                    // the pause.
                    log(string.Format("ERRORE\tTentativo {0}/{1} : Assegnazione degli ambiti alla risorsa {2} non eseguita.", i, maxAttempts, requiredResourcesMap[resource.ResourceAppId]));
                    System.Threading.Thread.Sleep(1000);
                    log(GetCompleteExceptionMessage(ex));
                }
            }
            // Reached only when all maxAttempts writes threw.
            return false;
        }
        /// <summary>
        /// Returns the first grant whose ClientId and ResourceId match the two service principal
        /// ids, or null when none does. The list request sends no filter, so matching happens in
        /// memory on the Value of the single response.
        /// </summary>
        private async Task<OAuth2PermissionGrant> _GetOAuth2PermissionGrant(string appServicePrincipalId, string resourceServicePrincipalId)
        {
            IEnumerable<OAuth2PermissionGrant> tmp =
                (await graphService.Oauth2PermissionGrants.GetAsync()).Value.Where(
                    p => (p.ClientId == appServicePrincipalId)
                        && (p.ResourceId == resourceServicePrincipalId));
            return tmp.FirstOrDefault();
        }

        #endregion

        #region API-DEFAULT

        /// <summary>
        /// Returns a new permission description for the resource named by the ResourceAppId below
        /// each time it is called. That id is used to find the resource's service principal and as
        /// the key into requiredResourcesMap. Entries are not checked for duplicates: the
        /// application ChatMemberReadWriteAll id is listed twice, and _AddRoles processes each copy
        /// separately.
        /// </summary>
        public static RequiredResourceAccess GetDefaultRequiredResourceAccessOfMicrosoftGraph()
        {
            return new RequiredResourceAccess
            {
                ResourceAppId = "00000003-0000-0000-c000-000000000000",
                ResourceAccess = new List<ResourceAccess>
                    {
                        new ResourceAccess
                            {
                                // Each id is a string constant converted with new Guid, which
                                // throws FormatException for a string that is not a valid GUID.
                                // One bad constant therefore makes the whole builder throw before
                                // any list is returned.
                                Id = new Guid(MicrosoftGraphDelegatePermission.DirectoryReadAll),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.DirectoryReadAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.GroupReadAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.GroupReadWriteAll),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.GroupReadWriteAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.GroupMemberReadWriteAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.GroupMemberReadWriteAll),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.GroupCreate),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.offline_access),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.SitesReadWriteAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.MailRead),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.MailReadBasic),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.MailReadBasicAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.MailReadWrite),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.MailRead),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.MailReadBasic),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.MailReadWrite),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.MailboxSettingsReadWrite),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.ChannelSettingsReadWriteAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.ChannelMessageReadAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.ChannelMessageReadAll),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.ChannelMessageSend),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.ChannelMessageEdit),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.ChannelMemberReadWriteAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.ChannelMemberReadWriteAll),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.TeamCreate),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.TeamMemberReadWriteAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.TeamSettingsReadWriteAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.TeamMemberReadWriteNonOwnerRoleAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.TeamCreate),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.TeamMemberReadWriteAll),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.TeamMemberReadWriteNonOwnerRoleAll),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.TeamReadBasicAll),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.TeamworkMigrateAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.ChatCreate),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.ChatReadWriteAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.ChatMessageReadAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.ChatMemberReadWriteAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.ChatCreate),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.ChatReadWrite),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.ChatMessageRead),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.ChatMessageSend),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphDelegatePermission.ChatMemberReadWrite),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(MicrosoftGraphApplicationPermission.ChatMemberReadWriteAll),
                                Type = "Role"
                            },
                    }
            };
        }
        /// <summary>
        /// Returns a new Exchange Online description on each call. It holds both Role and Scope
        /// entries, so AddGrants creates app role assignments and one delegated grant for this
        /// resource.
        /// </summary>
        public static RequiredResourceAccess GetDefaultRequiredResourceAccessOfExchangeOnline()
        {
            return new RequiredResourceAccess
            {
                ResourceAppId = "00000002-0000-0ff1-ce00-000000000000",
                ResourceAccess = new List<ResourceAccess>
                    {
                        new ResourceAccess
                            {
                                Id = new Guid(ExchangeOnlineDelegatePermission.EWSAccessAsUserAll),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(ExchangeOnlineApplicationPermission.full_access_as_app),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(ExchangeOnlineApplicationPermission.MailRead),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(ExchangeOnlineApplicationPermission.MailReadWrite),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(ExchangeOnlineDelegatePermission.MailReadBasic),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(ExchangeOnlineDelegatePermission.MailRead),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(ExchangeOnlineDelegatePermission.MailReadWrite),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(ExchangeOnlineApplicationPermission.UserReadAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(ExchangeOnlineDelegatePermission.UserReadAll),
                                Type = "Scope"
                            },
                    }
            };
        }
        /// <summary>
        /// Returns a new SharePoint description on each call. Most entries are Scope entries, which
        /// go into the single delegated grant; the Role entries go through _AddRoles.
        /// </summary>
        public static RequiredResourceAccess GetDefaultRequiredResourceAccessOfSharePoint()
        {
            return new RequiredResourceAccess
            {
                ResourceAppId = "00000003-0000-0ff1-ce00-000000000000",
                ResourceAccess = new List<ResourceAccess>
                    {
                        new ResourceAccess
                            {
                                Id = new Guid(SharePointOnlineDelegatePermission.AllSitesFullControl),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(SharePointOnlineDelegatePermission.AllSitesManage),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(SharePointOnlineDelegatePermission.MyFilesRead),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(SharePointOnlineDelegatePermission.MyFilesWrite),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(SharePointOnlineApplicationPermission.SitesFullControlAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(SharePointOnlineDelegatePermission.SitesSearchAll),
                                Type = "Scope"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(SharePointOnlineApplicationPermission.UserReadWriteAll),
                                Type = "Role"
                            },
                        new ResourceAccess
                            {
                                Id = new Guid(SharePointOnlineDelegatePermission.UserReadWriteAll),
                                Type = "Scope"
                            },
                    }
            };
        }
        #endregion
    }


}
