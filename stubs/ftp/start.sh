#!/bin/sh
# Starts the stand-in FTP server (Debian vsftpd, vsftpd.conf beside this script) in the
# foreground on 127.0.0.1. Needs root (vsftpd drops to the "ftp" account for anonymous logins).
#   start.sh PORT FOLDER [PASSWORD]
# FOLDER is served as the FTP root; the folders inside it (made here: in, out) are writable for
# anonymous users (vsftpd refuses a writable root). With PASSWORD the server needs a login:
# user "anonymous" (or "ftp") with that password; any other login gets 530. The server's own
# files go to FOLDER/.vsftpd (hidden from listings).
set -e
[ $# -ge 2 ] || { echo "usage: $0 PORT FOLDER [PASSWORD]" >&2; exit 2; }
PORT=$1; ROOT=$(realpath "$2"); PASSWORD=$3
HERE=$(dirname "$(realpath "$0")")
STATE=$ROOT/.vsftpd
mkdir -p "$ROOT/in" "$ROOT/out"
chown root "$ROOT" && chmod 755 "$ROOT"
find "$ROOT" -mindepth 1 -name .vsftpd -prune -o -type d -exec chown ftp {} +
mkdir -p "$STATE/empty"
cp "$HERE/vsftpd.conf" "$STATE/vsftpd.conf"
if [ -n "$PASSWORD" ]; then
    echo "$PASSWORD" > "$STATE/passwords"
    printf 'no_anon_password=NO\nsecure_email_list_enable=YES\nemail_password_file=%s\n' "$STATE/passwords" >> "$STATE/vsftpd.conf"
fi
exec /usr/sbin/vsftpd "$STATE/vsftpd.conf" -olisten_port="$PORT" -oanon_root="$ROOT" -osecure_chroot_dir="$STATE/empty"
