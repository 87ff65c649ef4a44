/*
 * Pipeline module that links a video capture module to an AV processor module. It holds references
 * to its upstream In and downstream Out modules, and its settings through ModuleBase. CanConnect
 * accepts exactly VideoCapture on the input side and AVProcessor on the output side. Equality and
 * hashing come from the base class; this type only adds the type checks.
 */
namespace QUALETRO.Types;

using System;
using System.Globalization;
using System.Runtime.Serialization;

using ServiceStack;

[Serializable]
[DataContract]
public class VideoProcessorSource : ModuleBase<VideoProcessorSourceSettings>, IInModule, IOutModule, IEquatable<VideoProcessorSource>
{
    public VideoProcessorSource() : base() { }

    #region IInModule Members

    [DataMember]
    public IModule In { get; set; }

    #endregion

    #region IOutModule Members

    [DataMember]
    public IModule Out { get; set; }

    #endregion

    #region Equality

    public static bool operator ==(VideoProcessorSource left, VideoProcessorSource right)
    {
        if (ReferenceEquals(left, right))
        {
            return true;
        }

        if (left is null || right is null)
        {
            return false;
        }

        return left.Equals(right);
    }

    public static bool operator !=(VideoProcessorSource left, VideoProcessorSource right)
    {
        return !(left == right);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as VideoProcessorSource);
    }

    #region IEquatable<IModule> Members

    public override bool Equals(IModule other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (GetType() != other.GetType())
        {
            return false;
        }

        // After the exact type check this cast cannot fail, so the typed overload does the rest.
        return Equals(other as VideoProcessorSource);
    }
    #endregion //IEquatable<IModule> Members

    #region IEquatable<VideoProcessorSource> Members

    public bool Equals(VideoProcessorSource other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (GetType() != other.GetType())
        {
            return false;
        }

        // No members of this class are compared here, so In and Out play no part in this class's
        // own comparison.
        return base.Equals(other);
    }
    #endregion IEquatable<VideoProcessorSource> Members

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    #endregion //Equality

    #region Object Model
    public override string ToString()
    {
        string s = base.ToString();
        // Each link is shown by the linked module's ModuleID, or None when unset.
        s += string.Format(CultureInfo.InvariantCulture, ", Input = {0}, Output = {1}", In?.ModuleID.ToString() ?? "None", Out?.ModuleID.ToString() ?? "None");

        return s;
    }
    #endregion //Object Model

    #region Implements IDeepCloneable
    public override object DeepClone()
    {
        // Passes a fresh instance of this type to the base class overload to be filled.
        return DeepClone(new VideoProcessorSource());
    }
    #endregion //Implements IDeepCloneable
    #region Dynamic Modules

    public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
    {
        switch (endPoint)
        {
            case ModuleEndpoint.In:
                // This is an exact type comparison, so a subclass of VideoCapture or AVProcessor
                // is refused. Any other endpoint value falls through to false.
                return moduleType == typeof(VideoCapture);
            case ModuleEndpoint.Out:
                return moduleType == typeof(AVProcessor);
        }

        return false;
    }

    #endregion  // Dynamic Modules
}
