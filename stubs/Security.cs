// Stand-in for the framework that the Training component runs on: credentials and securable
// operations. Whoever signs a user in sets that user's permissions; no sign-in service is here.
using System;
using System.Collections.Generic;
using System.IO;

using BrariVan.Core.Security;

namespace BrariVan.Core.Credential
{
    /// <summary>
    /// A signed-in user and the permissions given to that user for single securable operations.
    /// </summary>
    public class SecurityCredentials
    {
        /// <summary>
        /// Initializes the credentials of a user.
        /// </summary>
        public SecurityCredentials(String userName)
        {
            UserName = userName;
        }

        /// <summary>
        /// The user's name.
        /// </summary>
        public readonly String UserName;

        /// <summary>
        /// Grants or denies this user a securable operation.
        /// </summary>
        public void SetPermission(SecurableOperation operation, SecurableOperationPermission permission)
        {
            _permissions[operation] = permission;
        }

        /// <summary>
        /// Gets the permission given to this user for an operation; false where none was given.
        /// </summary>
        public bool TryGetPermission(SecurableOperation operation, out SecurableOperationPermission permission)
        {
            return _permissions.TryGetValue(operation, out permission);
        }

        private readonly Dictionary<SecurableOperation, SecurableOperationPermission> _permissions =
            new Dictionary<SecurableOperation, SecurableOperationPermission>();
    }
}

namespace BrariVan.Core.Security
{
    using BrariVan.Core.Credential;

    /// <summary>
    /// The kinds of data access that operations are named for.
    /// </summary>
    public enum SecurableDataPermission
    {
        /// <summary>Adds data.</summary>
        Insert,
        /// <summary>Modifies data.</summary>
        Edit,
        /// <summary>Deletes data.</summary>
        Delete,
        /// <summary>Views data.</summary>
        View
    }

    /// <summary>
    /// Whether an operation may be run.
    /// </summary>
    public enum SecurableOperationPermission
    {
        /// <summary>It may be run.</summary>
        Grant,
        /// <summary>It may not be run.</summary>
        Deny
    }

    /// <summary>
    /// An operation of a security domain that credentials may or may not run.
    /// </summary>
    public class SecurableOperation
    {
        /// <summary>
        /// Initializes a new operation.
        /// </summary>
        public SecurableOperation(String domain, String name, String description, SecurableOperationPermission defaultPermission)
        {
            Domain = domain;
            Name = name;
            Description = description;
            DefaultPermission = defaultPermission;
        }

        /// <summary>The security domain.</summary>
        public readonly String Domain;

        /// <summary>The operation's name.</summary>
        public readonly String Name;

        /// <summary>The operation's text.</summary>
        public readonly String Description;

        /// <summary>The permission of credentials that were given none for this operation.</summary>
        public readonly SecurableOperationPermission DefaultPermission;

        /// <summary>
        /// Tells whether the credentials may run this operation: their own permission for it, else the default.
        /// </summary>
        public bool IsGranted(SecurityCredentials credentials)
        {
            SecurableOperationPermission permission;
            if (credentials == null || !credentials.TryGetPermission(this, out permission))
            {
                permission = DefaultPermission;
            }
            return permission == SecurableOperationPermission.Grant;
        }
    }

    /// <summary>
    /// Gives the text of a metadata ID from the texts file that ships with the program, one "ID=text" a line.
    /// </summary>
    public class Localizer
    {
        /// <summary>
        /// The name of the texts file in the program's folder.
        /// </summary>
        public const String FileName = "Texts.txt";

        /// <summary>
        /// Gets the text of a metadata ID.
        /// </summary>
        public String this[int metadataId]
        {
            get
            {
                lock (_texts)
                {
                    if (_texts.Count == 0)
                    {
                        foreach (String line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, FileName)))
                        {
                            int separator = line.IndexOf('=');
                            if (separator > 0)
                            {
                                _texts[int.Parse(line.Substring(0, separator))] = line.Substring(separator + 1);
                            }
                        }
                    }
                    return _texts[metadataId];
                }
            }
        }

        private readonly Dictionary<int, String> _texts = new Dictionary<int, String>();
    }

    /// <summary>
    /// The securable operations of one component.
    /// </summary>
    public class ComponentSecurableOperations
    {
        /// <summary>
        /// Gives the texts of metadata IDs.
        /// </summary>
        public static readonly Localizer Localizer = new Localizer();

        /// <summary>
        /// Creates an operation.
        /// </summary>
        public static SecurableOperation CreateOperation(String domain, String name, String description, SecurableOperationPermission defaultPermission)
        {
            return new SecurableOperation(domain, name, description, defaultPermission);
        }

        /// <summary>
        /// The operations added, in the order they were added.
        /// </summary>
        public IList<SecurableOperation> Operations
        {
            get { return _operations.AsReadOnly(); }
        }

        /// <summary>
        /// Adds an operation of the component.
        /// </summary>
        protected void AddOperation(SecurableOperation operation)
        {
            _operations.Add(operation);
        }

        private readonly List<SecurableOperation> _operations = new List<SecurableOperation>();
    }
}
