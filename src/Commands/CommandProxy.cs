using System.Collections.Generic;
using System.Drawing;
using System.Windows.Input;
using Obrotro.Console.Common.IconConverter;
using Obrotro.GroupPolicy.ToStudioUI.Images;

namespace Obrotro.GroupPolicy.ToStudioUI.Commands
{
    using Properties = Obrotro.GroupPolicy.ToStudioUI.Properties.CommandNames;
    /// <summary>
    ///     Class which encapsulates an ICommand as a proxy and provides a possibility to convert it into a
    ///     <see cref="IDictionary{TKey,TValue}" />.
    /// </summary>
    public class CommandProxy
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="CommandProxy" /> class.
        /// </summary>
        /// <param name="command">The <see cref="ICommand" /> instance to be encapsulated.</param>
        /// <param name="name">The name of the <see cref="ICommand" /> instance to be encapsulated.</param>
        public CommandProxy(ICommand command, CommandNames name)
        {
            Command = command;
            Name = name;
            // Pairs each CommandNames member with an ImageIds member of the same name plus "Icon".
            // If there is no such member, Icon stays null.
            var iconResourceName = $"{name}Icon";
            Icon = System.Enum.IsDefined(typeof(ImageIds), iconResourceName)
                ? new Icon(((ImageIds)System.Enum.Parse(typeof(ImageIds), iconResourceName)).GetEmbeddedResource().ResourceStream)
                : null;
        }

        /// <summary>
        ///     Gets or sets the encapsulated <see cref="ICommand" /> instance.
        /// </summary>
        public ICommand Command { get; set; }

        /// <summary>
        ///     Gets or sets the name of the <see cref="ICommand" /> instance to be encapsulated.
        /// </summary>
        public CommandNames Name { get; set; }

        /// <summary>
        ///     Provides an icon representation.
        /// </summary>
        public Icon Icon { get; set; }

        /// <summary>
        ///     Convert this <see cref="ICommand" /> instance into a <see cref="IDictionary{TKey,TValue}" />.
        /// </summary>
        /// <returns>An instance of a <see cref="IDictionary{TKey,TValue}" />.</returns>
        public IDictionary<string, object> ToDictionary()
        {
            // The display name is looked up by the enum member's name. ResourceManager.GetString
            // yields null when the key is missing. Icon may also be null.
            return new Dictionary<string, object> { { "ModelCommand", Command }, { "DisplayName", Properties.ResourceManager.GetString(Name.ToString()) }, { "IconImage", Icon } };
        }
    }
}
