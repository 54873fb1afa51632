#!/bin/bash
# Makes (once) the self-signed certificate for CN=localhost that the HTTPS device stand-ins
# serve, and makes Mono trust it: Mono's HttpClient ignores the program's certificate callback.
set -e
dir="$(cd "$(dirname "$0")" && pwd)/.cert"
mkdir -p "$dir"
if [ ! -f "$dir/cert.pem" ]; then
    # A subject of its own: Mono keeps trusted certificates by subject hash, so two certificates
    # with one subject would replace each other.
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost/O=stand-in $(date +%s%N)" \
        -addext subjectAltName=DNS:localhost -keyout "$dir/key.pem" -out "$dir/cert.pem" 2>/dev/null
fi
cert-sync --user "$dir/cert.pem" >/dev/null
