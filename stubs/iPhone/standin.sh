# Stand-in for usbmuxd and an iPhone on USB: shared part of the stand-in libimobiledevice commands
# (idevice_id, ideviceinfo, idevicepair, idevicebackup2) in this folder, sourced by each of them.
# The phones are the sub-folders of $IPHONE_STANDIN_DIR, each named by its UDID and holding:
#   info        the device's values, one "Key: Value" a line, as ideviceinfo prints them
#   backup/     the files of a prepared iTunes-style backup (Info.plist, Manifest.plist, ...)
#   locked      present while a passcode locks the phone
#   untrusted   present while the phone's "Trust this computer?" dialog is not yet accepted
#   paired      written by "idevicepair pair": this host's pairing record
# Without $IPHONE_STANDIN_DIR (or without that folder) usbmuxd counts as not running.

udid=""
args=""
while [ $# -gt 0 ]; do
    case "$1" in
        -u|--udid) udid="$2"; shift 2 ;;
        *) args="$args $1"; shift ;;
    esac
done

usbmuxd_running() {
    [ -n "$IPHONE_STANDIN_DIR" ] && [ -d "$IPHONE_STANDIN_DIR" ]
}

# Sets $phone to the folder of the phone named by -u (or the only one); fails as the real tools do.
find_phone() {
    if ! usbmuxd_running; then
        echo "ERROR: Unable to retrieve device list!" >&2
        exit 255
    fi
    if [ -z "$udid" ]; then
        udid=$(ls "$IPHONE_STANDIN_DIR" | head -n 1)
    fi
    phone="$IPHONE_STANDIN_DIR/$udid"
    if [ -z "$udid" ] || [ ! -d "$phone" ]; then
        echo "No device found with udid $udid." >&2
        exit 1
    fi
}

# Fails as lockdownd does for a host the phone has not paired with.
require_pairing() {
    if [ ! -f "$phone/paired" ] || [ -f "$phone/untrusted" ]; then
        echo "ERROR: Could not connect to lockdownd: Invalid HostID (-21)" >&2
        exit 255
    fi
}
