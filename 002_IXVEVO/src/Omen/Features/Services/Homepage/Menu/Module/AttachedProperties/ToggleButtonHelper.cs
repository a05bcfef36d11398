/*
 * Registers seven WPF attached properties that XAML can set on any DependencyObject: three
 * booleans (NewVisibility, CriticalVisibility, IsPrime) and four ImageSource values (BadgeImage,
 * CriticalImage, DefaultImage, PressedImage). Each follows the same pattern: a public static
 * readonly DependencyProperty field registered with RegisterAttached, plus a static Get/Set pair
 * that forwards to GetValue and SetValue on the target object. The values live in the target
 * element's own property store, not in this class, so styles and templates can read them through
 * bindings or triggers. All seven share identical metadata: two-way binding by default, re-render
 * on change, and immediate source updates.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace IXVEVO.Omen.Features.Services.Homepage.Menu.Module.AttachedProperties
{
    public class ToggleButtonHelper : DependencyObject
    {
        /// <summary>
        /// The name string passed here must match the Get/Set accessor suffix (NewVisibility) for
        /// XAML to resolve ToggleButtonHelper.NewVisibility. No DefaultValue is given, so WPF
        /// supplies false for this bool. BindsTwoWayByDefault means a plain {Binding X} on this
        /// property writes back to X without Mode=TwoWay. UpdateSourceTrigger.PropertyChanged makes
        /// that write-back happen on every change rather than on focus loss. AffectsRender
        /// invalidates the element's rendering when the value changes.
        /// </summary>
        public static readonly DependencyProperty NewVisibilityProperty = DependencyProperty.RegisterAttached(
                                                            "NewVisibility",
                                                             typeof(bool),
                                                             typeof(ToggleButtonHelper),
                                                             new FrameworkPropertyMetadata
                                                             {
                                                                 BindsTwoWayByDefault = true,
                                                                 AffectsRender = true,
                                                                 DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                                                             }
                                                          );
        /// <summary>
        /// Reads the value stored on obj. The unboxing cast holds because the property is
        /// registered as bool and an unset value yields false, not null.
        /// </summary>
        public static bool GetNewVisibility(DependencyObject obj)
        {
            return (bool)obj.GetValue(NewVisibilityProperty);
        }

        /// <summary>
        /// Stores a local value on obj, which takes precedence over values coming from styles and
        /// templates.
        /// </summary>
        public static void SetNewVisibility(DependencyObject obj, bool value)
        {
            obj.SetValue(NewVisibilityProperty, value);
        }

        /// <summary>
        /// Same registration pattern and metadata as NewVisibility; unset reads return false.
        /// </summary>
        public static readonly DependencyProperty CriticalVisibilityProperty = DependencyProperty.RegisterAttached(
                                                            "CriticalVisibility",
                                                             typeof(bool),
                                                             typeof(ToggleButtonHelper),
                                                             new FrameworkPropertyMetadata
                                                             {
                                                                 BindsTwoWayByDefault = true,
                                                                 AffectsRender = true,
                                                                 DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                                                             }
                                                          );
        public static bool GetCriticalVisibility(DependencyObject obj)
        {
            return (bool)obj.GetValue(CriticalVisibilityProperty);
        }

        public static void SetCriticalVisibility(DependencyObject obj, bool value)
        {
            obj.SetValue(CriticalVisibilityProperty, value);
        }

        /// <summary>
        /// Third boolean flag, registered identically. Like the other two, it has no change
        /// callback, so setting it only updates the stored value and triggers a re-render.
        /// </summary>
        public static readonly DependencyProperty IsPrimeProperty = DependencyProperty.RegisterAttached(
                                                            "IsPrime",
                                                             typeof(bool),
                                                             typeof(ToggleButtonHelper),
                                                             new FrameworkPropertyMetadata
                                                             {
                                                                 BindsTwoWayByDefault = true,
                                                                 AffectsRender = true,
                                                                 DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                                                             }
                                                          );
        /// <summary>
        /// Returns false when IsPrime was never set on obj.
        /// </summary>
        public static bool GetIsPrime(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsPrimeProperty);
        }

        public static void SetIsPrime(DependencyObject obj, bool value)
        {
            obj.SetValue(IsPrimeProperty, value);
        }

        /// <summary>
        /// No default value is given for the ImageSource-typed properties, so unset reads return
        /// null, and templates consuming BadgeImage should expect null. Because the property type
        /// is ImageSource, SetValue rejects a value of any other type with an exception instead of
        /// storing it.
        /// </summary>
        public static readonly DependencyProperty BadgeImageProperty = DependencyProperty.RegisterAttached(
                                                              "BadgeImage",
                                                               typeof(ImageSource),
                                                               typeof(ToggleButtonHelper),
                                                               new FrameworkPropertyMetadata
                                                               {
                                                                   BindsTwoWayByDefault = true,
                                                                   AffectsRender = true,
                                                                   DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                                                               }
                                                            );
        /// <summary>
        /// The cast is a reference cast, so a null (unset) value passes through as null.
        /// </summary>
        public static ImageSource GetBadgeImage(DependencyObject obj)
        {
            return (ImageSource) obj.GetValue(BadgeImageProperty);
        }

        public static void SetBadgeImage(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(BadgeImageProperty, value);
        }

        /// <summary>
        /// Registered with the same metadata as BadgeImage, and reads null until set.
        /// </summary>
        public static readonly DependencyProperty CriticalImageProperty = DependencyProperty.RegisterAttached(
                                                              "CriticalImage",
                                                               typeof(ImageSource),
                                                               typeof(ToggleButtonHelper),
                                                               new FrameworkPropertyMetadata
                                                               {
                                                                   BindsTwoWayByDefault = true,
                                                                   AffectsRender = true,
                                                                   DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                                                               }
                                                            );
        public static ImageSource GetCriticalImage(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(CriticalImageProperty);
        }

        public static void SetCriticalImage(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(CriticalImageProperty, value);
        }


        /// <summary>
        /// Another ImageSource slot with identical metadata. Nothing here links DefaultImage and
        /// PressedImage, so any switching between them is left to whatever reads them.
        /// </summary>
        public static readonly DependencyProperty DefaultImageProperty = DependencyProperty.RegisterAttached(
                                                              "DefaultImage",
                                                               typeof(ImageSource),
                                                               typeof(ToggleButtonHelper),
                                                               new FrameworkPropertyMetadata
                                                               {
                                                                   BindsTwoWayByDefault = true,
                                                                   AffectsRender = true,
                                                                   DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                                                               }
                                                            );
        public static ImageSource GetDefaultImage(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(DefaultImageProperty);
        }

        public static void SetDefaultImage(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(DefaultImageProperty, value);
        }


        /// <summary>
        /// Last of the four image properties, with the same metadata and null default as the
        /// others.
        /// </summary>
        public static readonly DependencyProperty PressedImageProperty = DependencyProperty.RegisterAttached(
                                                              "PressedImage",
                                                               typeof(ImageSource),
                                                               typeof(ToggleButtonHelper),
                                                               new FrameworkPropertyMetadata
                                                               {
                                                                   BindsTwoWayByDefault = true,
                                                                   AffectsRender = true,
                                                                   DefaultUpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                                                               }
                                                            );

        public static ImageSource GetPressedImage(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(PressedImageProperty);
        }

        /// <summary>
        /// Like every setter here, it passes value straight to SetValue, so passing null stores
        /// null as a local value rather than clearing it.
        /// </summary>
        public static void SetPressedImage(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(PressedImageProperty, value);
        }        
    }
}
